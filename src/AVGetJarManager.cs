/*
 * Credits free offers when the platform reports them. MakePurchase takes an index, and
 * onRecieveResult matches the returned id against ProductList. A match adds the offer's coins and
 * gems to PlayerData, copies the balances into GameData, refreshes the GetJar coin display, plays
 * the upgrade sound and saves.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A platform's GetJar offers: coins or gems for free, in MenuGetJar's button order.
/// </summary>
public abstract class AVGetJarManager
{
	public class Product
	{
		public string ProductID;
		public int Coins;
		public int Gems;
		
		public Product( string productID, int coins, int gems )
		{
			ProductID = productID;
			Coins = coins;
			Gems = gems;
		}
	}
	
	public static AVGetJarManager Instance;
	
	public List<Product> ProductList = new List<Product>
	{
		new Product( "coins5000", 5000, 0 ),
		new Product( "coins10000", 10000, 0 ),
		new Product( "coins25000", 25000, 0 ),
		new Product( "coins50000", 50000, 0 ),
		new Product( "gems5", 0, 5 ),
		new Product( "gems10", 0, 10 ),
		new Product( "gems25", 0, 25 ),
		new Product( "gems50", 0, 50 )
	};
	
	public abstract void MakePurchase( int index );
	
	/// <summary>
	/// Credits the offer that productId names and saves.
	/// </summary>
	public void onRecieveResult( string productId )
	{
		// An id that matches no product credits nothing. If two entries shared an id, both would
		// be credited.
		foreach ( Product product in ProductList )
		{
			if ( product.ProductID == productId )
			{
				// Both amounts are always added, so coins10000 adds 10000 coins and 0 gems.
				PlayerData.Coins += product.Coins;
				PlayerData.Gems += product.Gems;
				GameData.CoinsToSpend = PlayerData.Coins;
				GameData.GemsToSpend = PlayerData.Gems;
				NMenuManager.Manager.UpdateMenuCoinDisplay();
				AudioManager.PlayShopUpgrade();
				PlayerData.SaveAll();
			}
		}
	}
}
