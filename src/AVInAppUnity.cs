/*
 * Holds the store catalogue as static AVInAppID entries, together with the abstract calls each
 * platform's store implements. Every store id is the package id with slashes turned into dots,
 * followed by a product suffix. PurchaseList gathers all fourteen products. OnPurchaseFailed gives
 * subclasses a shared OK-only message for a failed purchase.
 */
using UnityEngine;

/// <summary>
/// A platform's in-app purchase store, and the products it sells.
/// </summary>
public abstract class AVInAppUnity : MonoBehaviour
{
	public static AVInAppUnity Instance;
	
	/// <summary>
	/// Static initializers run in the order they appear in the text, so SKU has to stay above the
	/// products. Moved below them, it would still be null when they concatenate it, and each id
	/// would hold only its suffix.
	/// </summary>
	private static readonly string SKU = AVAndroidInterface.packageID.Replace('/', '.');
	
	public static AVInAppID BronzePurchase = new AVInAppID( "Bronze Coins", SKU + "bronze", false, "4,999 Coins" );
	public static AVInAppID BronzePurchasePromo = new AVInAppID( "Bronze Coins Sale", SKU + "bronzepromo", false, "9,999 Coins" );
	public static AVInAppID SilverPurchase = new AVInAppID( "Silver Coins", SKU + "silver", false, "50,000 Coins" );
	public static AVInAppID SilverPurchasePromo = new AVInAppID( "Silver Coins Sale", SKU + "silverpromo", false, "75,000 Coins" );
	public static AVInAppID GoldPurchase = new AVInAppID( "Gold Coins", SKU + "gold", false, "300,000 Coins" );
	public static AVInAppID GoldLargePurchase = new AVInAppID( "Large Gold Coins", SKU + "goldlarge", false, "1,000,000 Coins" );
	public static AVInAppID GoldSuperLargePurchase = new AVInAppID( "Super Large Gold Coins", SKU + "goldsuperlarge", false, "2,200,000 Coins" );
	public static AVInAppID GoldSuperLargePurchasePromo = new AVInAppID( "Super Large Gold Coins Sale", SKU + "goldsuperlargepromo", false, "2,200,000 Coins" );
	/// <summary>
	/// The Resources Pack is the only product built with managed set to true; all the others pass
	/// false.
	/// </summary>
	public static AVInAppID DiamondPurchase = new AVInAppID( "Resources Pack", SKU + "resources", true, "Resources Pack" );
	public static AVInAppID GemPurchase1 = new AVInAppID( "Gem Pack 1", SKU + "gems1", false, "30 Gems" );
	public static AVInAppID GemPurchase1Promo = new AVInAppID( "Gem Pack 1 Sale", SKU + "gems1promo", false, "50 Gems" );
	public static AVInAppID GemPurchase2 = new AVInAppID( "Gem Pack 2", SKU + "gems2", false, "150 Gems" );
	public static AVInAppID GemPurchase3 = new AVInAppID( "Gem Pack 3", SKU + "gems3", false, "450 Gems" );
	public static AVInAppID GemPurchase4 = new AVInAppID( "Gem Pack 4", SKU + "gems4", false, "1,500 Gems" );
	
	/// <summary>
	/// This array must stay below the fields it lists. Moved above them, its entries would be read
	/// before they are assigned and would be null.
	/// </summary>
	public static AVInAppID[] PurchaseList =
	{
		BronzePurchase, BronzePurchasePromo, SilverPurchase, SilverPurchasePromo, GoldPurchase, GoldLargePurchase,
		GoldSuperLargePurchase, GoldSuperLargePurchasePromo, DiamondPurchase,
		GemPurchase1, GemPurchase1Promo, GemPurchase2, GemPurchase3, GemPurchase4
	};
	
	public abstract void RequestPurchase( AVInAppID id );
	public abstract void RestorePurchases();
	public abstract void PurchaseFailed( string message );
	public abstract void OnPurchaseDataReceived( string data );
	public abstract void RequestPurchasePrices();
	
	protected void OnPurchaseFailed( AVInAppID id )
	{
		// For GoldPurchase this shows "Sorry, your purchase of Gold Coins failed." with only the
		// OK button.
		AVMsgBox.Show( "In App Purchases", "Sorry, your purchase of " + id.Name + " failed." );
	}
}
