/*
 * Web purchase manager whose MakePurchase takes no action for any index.
 */
using UnityEngine;


public class AVGetJarManagerWeb : AVGetJarManager
{	
	public override void MakePurchase( int index )
	{
	}
}
