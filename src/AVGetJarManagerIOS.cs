/*
 * iOS purchase manager whose MakePurchase takes no action for any index.
 */
using UnityEngine;


public class AVGetJarManagerIOS : AVGetJarManager
{	
	public override void MakePurchase( int index )
	{
	}
}
