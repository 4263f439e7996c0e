/*
 * Amazon store version of the purchase handler. Requests go to the Android bridge by AmazonID, and
 * each returned string is matched against AVInAppUnity.PurchaseList to find the item bought or
 * failed.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class AVInAppUnityAmazon : AVInAppUnity
{		
	public void Awake()
	{
		// Fixes the object's name on wake, so anything that finds it by this name gets this
		// object.
		gameObject.name = "AVInAppUnity";
	}
	
	public override void RequestPurchase( AVInAppID id )
	{
		AVAndroidInterface.InAppBilling.AmazonRequestPurchase( id.AmazonID );
	}

	public override void RestorePurchases()
	{
	}
	
	public void PurchaseNotification( string message )
	{			
		Debug.Log("Purchase Notification came in: " + message );
		foreach ( AVInAppID id in AVInAppUnity.PurchaseList )
		{
			if ( id.AmazonID == message )
			{
				if ( id.Managed == true )
				{
									
					// Managed items store a PlayerPrefs flag under a scrambled form of the ID, so
					// a repeated notification shows no message and does not call OnBought again.
					// Unmanaged items fire on every notification.
					string mess = AVUtility.ScrambleString( message );
					if ( PlayerPrefs.GetInt(  mess, 0 ) == 0 )
					{
						AVMsgBox.Show( "In App Purchases", "Congratulations! Your purchase of " + id.Name + " was successful!" );
						id.OnBought.Invoke( );
						PlayerPrefs.SetInt( mess, 1 );
					}
				}
				else
				{
					AVMsgBox.Show( "In App Purchases", "Congratulations! Your purchase of " + id.Name + " was successful!" );
					id.OnBought.Invoke( );
				}				
				// Stops at the first matching item; a message matching none is logged and
				// otherwise ignored.
				break;
			}
		}
	}
	
	public override void PurchaseFailed( string message )
	{
		foreach ( AVInAppID id in AVInAppUnity.PurchaseList )
		{
			if ( id.AmazonID == message )
			{			
				OnPurchaseFailed( id );
				break;
			}
		}
	}
	public override void OnPurchaseDataReceived( string data )
	{
	}
	
	public override void RequestPurchasePrices()
	{
	}
}
