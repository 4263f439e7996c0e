/*
 * Editor purchase manager that shows a message box and at once reports the indexed product's ID as
 * bought.
 */
using UnityEngine;

public class AVGetJarManagerEditor : AVGetJarManager
{
	public override void MakePurchase( int index )
	{				
		AVMsgBox.Show( "GetJar", "Made purchase of index: " + index );		
        onRecieveResult( ProductList[index].ProductID );		
	}
}
