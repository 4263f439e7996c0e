/*
 * Web purchase handler whose request, restore, failure, data and price methods all do nothing.
 */
using UnityEngine;

public class AVInAppUnityWeb : AVInAppUnity
{
	public override void RequestPurchase (AVInAppID id)
	{	
	}

	public override void RestorePurchases ()
	{
	}
	
	public override void PurchaseFailed( string message )
	{
	}
	
	public override void OnPurchaseDataReceived( string data )
	{
	}
	
	public override void RequestPurchasePrices()
	{
	}
}
