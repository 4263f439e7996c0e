/*
 * Tests the store screens: coin and gem packs, purchases, the offer screen, free gems, house ads
 * and the social reward. On Editor, OpenMoreCoins swaps in RecordingStore after start-up, so
 * requests are recorded and not carried out. On Amazon, purchases go to the native bridge, and
 * Paid fakes the payment message. SetDay sets the clock so that sale packs appear, and every price
 * check relies on the prices GameTest clears.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static AVInAppUnity;

public class StoreTests : GameTest
{
	/// <summary>
	/// Command prefix for tapping buttons on the more-coins screen.
	/// </summary>
	const string TapMoreCoins = "tap Menus/MoreCoinsMenu/";
	/// <summary>
	/// House ad textures are named this prefix plus their slot.
	/// </summary>
	const string Ad = "Menus/DynamicAdMenu/TransformParent/Advert Texture: ";
	const string AdURL = "http://ads.example/x";

	// the editor's store does nothing; this one records what the game asks of it
	class RecordingStore : AVInAppUnityWeb
	{
		/// <summary>
		/// Products asked for, in order. Price and restore requests are only counted.
		/// </summary>
		public List<AVInAppID> Requested = new List<AVInAppID>();
		public int PriceRequests;
		public int Restores;

		public override void RequestPurchase(AVInAppID id)
		{
			Requested.Add(id);
		}

		public override void RestorePurchases()
		{
			Restores++;
		}

		public override void RequestPurchasePrices()
		{
			PriceRequests++;
		}
	}

	RecordingStore m_Store;

	NMenuManager OpenMoreCoins(string platform = "Editor")
	{
		NMenuManager manager = StartGame(platform);
		if (platform == "Editor")
		{
			// Swapped in after start-up, so the scene's own store is built first. m_Store stays
			// null on other platforms, so only Editor tests read it.
			m_Store = new GameObject("Store").AddComponent<RecordingStore>();
			AVInAppUnity.Instance = m_Store;
		}
		Do("tap Menus/MainMenu/StoreButton");
		Do("tap Menus/StoreMenu/MoreCoinsButton");
		return manager;
	}

	// Show hides this button: shows it again and taps it
	NMenuManager TapHidden(Func<MenuMoreCoins, ButtonEventHandler> pick)
	{
		NMenuManager manager = OpenMoreCoins();
		GameObject button = pick(manager.MoreCoinsMenu).gameObject;
		// NGUITools.SetActive turns the hidden button back on so that the tap command can find it.
		NGUITools.SetActive(button, true);
		Do(TapMoreCoins + button.name);
		return manager;
	}

	static NMenuManager ShowAd()
	{
		NMenuManager manager = StartGame();
		Do("ad slot1 " + AdURL);
		return manager;
	}

	// only the test may tell the Amazon build that a purchase was paid for
	static void Paid(AVInAppID id)
	{
		// Sent to the object named "AVInAppUnity", where the Amazon store sits, carrying the
		// product's Amazon id. The wait lets the game handle it.
		SceneStandIn.SendNativeMessage("AVInAppUnity", "PurchaseNotification", id.AmazonID);
		Do("wait 0.1");
	}

	static void SetDay(int day)
	{
		// At 22:30:15 the sale countdown is expected to read 01:29:45, the time left to midnight.
		SaleManager.Clock = delegate { return new DateTime(2026, 12, day, 22, 30, 15); };
	}

	[Fact]
	public void StoreOpensMoreCoinsWhoseBackSlidesAwayThenFreeGems()
	{
		NMenuManager manager = OpenMoreCoins();
		Assert.True(manager.MoreCoinsMenu.IsPanelShowing());

		Do(TapMoreCoins + "BackButton");

		Assert.False(manager.MoreCoinsMenu.IsPanelShowing());
		Assert.Same(manager.StoreMenu, manager.WebBranding.CurrentMenu);
		// Back slides the pack buttons to (0, -240, 0) and makes the store current again.
		Assert.Equal(new Vector3(0, -240, 0), manager.MoreCoinsMenu.ButtonParentObject.transform.localPosition);
		Do("tap Menus/StoreMenu/FreeGemsButton");
		Assert.True(manager.FreeGemsPanel.IsPanelShowing());
	}

	[Fact]
	public void MoreCoinsShowsNormalPacksWithBuyUntilThePriceArrives()
	{
		MenuMoreCoins menu = OpenMoreCoins().MoreCoinsMenu;

		// Opening the screen asks for prices once.
		Assert.Equal(1, m_Store.PriceRequests);
		Assert.True(menu.ScrollAnimatorParent.activeSelf && menu.ScrollPanel.gameObject.activeSelf);
		Assert.All(new[] { menu.FreeCoinsButton, menu.Free5000Button, menu.FacebookButton, menu.TwitterButton }, b => Assert.False(b.gameObject.activeSelf));
		foreach (MenuMoreCoins.IAPButton pack in new[] { menu.GoldPack1Button, menu.GoldPack2Button, menu.GoldPack3Button,
			menu.GoldPack4Button, menu.GoldPack5Button, menu.GemPack1Button, menu.GemPack2Button, menu.GemPack3Button, menu.GemPack4Button })
		{
			// Outside a sale, each pack shows its product's display text at y -5, with no badge or
			// countdown. It shows BUY because the prices are empty.
			Assert.Equal(pack.priceLabel.IAPID.Display, pack.ProductRewardAmountLabel.text);
			Assert.Equal("BUY", pack.priceLabel.label.text);
			Assert.Equal(new Vector3(-170, -5, -1), pack.ProductRewardAmountLabel.transform.localPosition);
			Assert.False(pack.OfferBadgeParent.activeSelf || pack.CountdownLabel.gameObject.activeSelf);
		}

		GoldPurchase.Price = "$1.99";
		// A frame after a price arrives, only GoldPack3, the pack for GoldPurchase, shows it; the
		// others keep BUY.
		Program.RunFrames(0.1f);

		Assert.Equal("$1.99", menu.GoldPack3Button.priceLabel.label.text);
		Assert.Equal("BUY", menu.GoldPack1Button.priceLabel.label.text);
	}

	[Fact]
	public void SaleDayShowsAndBuysThePromoPacksWithACountdown()
	{
		SetDay(13);
		MenuMoreCoins menu = OpenMoreCoins().MoreCoinsMenu;
		MenuMoreCoins.IAPButton pack = menu.GoldPack1Button;

		// On a sale day the packs show promo amounts, lifted to y 10, with a badge and a
		// countdown.
		Assert.Equal("9,999 Coins", pack.ProductRewardAmountLabel.text);
		Assert.Equal("300,000 Coins", menu.GoldPack3Button.ProductRewardAmountLabel.text);
		Assert.Equal(new Vector3(-170, 10, -1), pack.ProductRewardAmountLabel.transform.localPosition);
		Assert.True(pack.OfferBadgeParent.activeSelf && pack.CountdownLabel.gameObject.activeSelf);
		Assert.Equal("01:29:45", pack.CountdownLabel.text);

		BronzePurchase.Price = "$1.99";
		BronzePurchasePromo.Price = "$0.99";
		Program.RunFrames(0.1f);
		// The pack shows the promo product's price, not the normal one.
		Assert.Equal("$0.99", pack.priceLabel.label.text);

		foreach (string promo in new[] { "GoldPack1", "GoldPack2", "GoldPack5", "GemPack1" })
		{
			Do(TapMoreCoins + promo + "Button/ButtonHandler");
		}
		Assert.Equal(new[] { BronzePurchasePromo, SilverPurchasePromo, GoldSuperLargePurchasePromo, GemPurchase1Promo }, m_Store.Requested);
	}

	[Fact]
	public void PackButtonsBuyTheirProductsAndRestoreRestores()
	{
		OpenMoreCoins();

		foreach (string pack in new[] { "GoldPack1", "GoldPack2", "GoldPack3", "GoldPack4", "GoldPack5", "GemPack1", "GemPack2", "GemPack3", "GemPack4" })
		{
			Do(TapMoreCoins + pack + "Button/ButtonHandler");
		}
		Do(TapMoreCoins + "ResourcesButton");
		Do(TapMoreCoins + "RestoreButton");

		// The packs map in order to these products, and the resources button buys DiamondPurchase.
		Assert.Equal(new[] { BronzePurchase, SilverPurchase, GoldPurchase, GoldLargePurchase, GoldSuperLargePurchase,
			GemPurchase1, GemPurchase2, GemPurchase3, GemPurchase4, DiamondPurchase }, m_Store.Requested);
		foreach (AVInAppID id in m_Store.Requested)
		{
			// Every request logs InitiatedPurchase with the product's name.
			Assert.Contains("Flurry: InitiatedPurchase Purchase=" + id.Name, Debug.History);
		}
		Assert.Equal(1, m_Store.Restores);
		Assert.Contains("Flurry: RestorePurchasesMoreCoinsPressed", Debug.History);
	}

	[Fact]
	public void AmazonPurchaseGoesToThePlugInAndAnUnpaidOneFails()
	{
		NMenuManager manager = OpenMoreCoins("Amazon");

		Do(TapMoreCoins + "GoldPack3Button/ButtonHandler");

		AndroidJNI.Call call = AndroidJNI.Calls.Find(c => c.Method == "RequestAmazonInAppPurchase");
		Assert.Equal(AVAndroidInterface.packageID + AVAndroidInterface.activityID, call.ClassName);
		Assert.Equal("(Ljava/lang/String;)V", call.Signature);
		Assert.Equal(new object[] { GoldPurchase.AmazonID }, call.Args);
		// No payment message follows, so after the frames the failure dialog is up and nothing is
		// credited.
		Assert.True(AVMsgBox.IsShowingDialog());
		Assert.Equal("Sorry, your purchase of Gold Coins failed.", manager.MessageBox.MessageLabel.text);
		Assert.Equal(0, PlayerData.Coins);
	}

	/// <summary>
	/// Rows give the product, the clock's day, and the expected coins and gems. Sale products
	/// credit more: 9,999 against 4,999 coins, and 50 against 30 gems.
	/// </summary>
	[Theory]
	[InlineData("Bronze Coins", 9, 4999, 0)]
	[InlineData("Bronze Coins Sale", 12, 9999, 0)]
	[InlineData("Gem Pack 1 Sale", 13, 0, 50)]
	[InlineData("Gem Pack 1", 9, 0, 30)]
	public void PaidAmazonPurchaseCreditsThePack(string product, int day, int coins, int gems)
	{
		SetDay(day);
		NMenuManager manager = StartGame("Amazon");

		Paid(Array.Find(PurchaseList, p => p.Name == product));

		Assert.Equal(coins, GameData.CoinsToSpend);
		Assert.Equal(gems, GameData.GemsToSpend);
		// Crediting updates the offer screen's N0 totals and saves them to prefs.
		Assert.Equal(coins.ToString("N0"), manager.GetJarMenu.CurrentCoinsLabel.text);
		Assert.Equal(gems.ToString("N0"), manager.GetJarMenu.CurrentGemsLabel.text);
		Assert.Equal("Congratulations! Your purchase of " + product + " was successful!", manager.MessageBox.MessageLabel.text);
		Assert.Equal(coins, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(gems, PlayerPrefs.GetInt("Gems"));
	}

	[Fact]
	public void ResourcesPackIsCreditedOnceHoweverOftenNotified()
	{
		StartGame("Amazon");

		for (int i = 0; i < 3; i++)
		{
			Paid(DiamondPurchase);
		}

		// Three notifications for the resources pack still credit it once: 150,000 coins and
		// DoubleJump at 2.
		Assert.Equal(2, PlayerData.DoubleJump);
		Assert.Equal(150000, PlayerPrefs.GetInt("Coins"));
	}

	[Fact]
	public void FreeCoinsOpensGetJarWithTheTotalsAndBackReturns()
	{
		PlayerPrefs.SetInt("Coins", 12345);
		PlayerPrefs.SetInt("Gems", 7);

		NMenuManager manager = TapHidden(m => m.FreeCoinsButton);

		Assert.True(manager.GetJarMenu.IsPanelShowing());
		Assert.Equal(12345.ToString("N0"), manager.GetJarMenu.CurrentCoinsLabel.text);
		Assert.Equal("7", manager.GetJarMenu.CurrentGemsLabel.text);
		Assert.Contains("Flurry: GetJarOpen Location=More Coins", Debug.History);
		// The pack buttons slide away while the offer screen shows.
		Assert.Equal(new Vector3(0, -240, 0), manager.MoreCoinsMenu.ButtonParentObject.transform.localPosition);

		Do("tap Menus/GetJarMenu/BackButton");

		Assert.False(manager.GetJarMenu.IsPanelShowing());
		Assert.Same(manager.MoreCoinsMenu, manager.WebBranding.CurrentMenu);
		// Back parks the offer screen's top anchor at (0, 100, 0) and returns the pack buttons to
		// zero.
		Assert.Equal(new Vector3(0, 100, 0), manager.GetJarMenu.TopAnchorOffsetObject.transform.localPosition);
		Assert.Equal(Vector3.zero, manager.MoreCoinsMenu.ButtonParentObject.transform.localPosition);
	}

	[Fact]
	public void GetJarOfferButtonsBuyOffersInOrder()
	{
		MenuGetJar menu = TapHidden(m => m.FreeCoinsButton).GetJarMenu;
		// Offers A to D add 5,000, 10,000, 25,000 and 50,000 coins, and E to H add 5, 10, 25 and
		// 50 gems, so the totals end at 90,000 and 90.
		int[] coins = { 5000, 15000, 40000, 90000, 90000, 90000, 90000, 90000 };
		int[] gems = { 0, 0, 0, 0, 5, 15, 40, 90 };

		for (int i = 0; i < 8; i++)
		{
			// (char)('A' + i) names OfferAButton through OfferHButton.
			Do("tap Menus/GetJarMenu/Offer" + (char)('A' + i) + "Button");
			Assert.Equal("Made purchase of index: " + i, NMenuManager.Manager.MessageBox.MessageLabel.text);
			Assert.Equal(coins[i].ToString("N0"), menu.CurrentCoinsLabel.text);
			Assert.Equal(gems[i].ToString("N0"), menu.CurrentGemsLabel.text);
		}
		Assert.Equal(90000, GameData.CoinsToSpend);
		Assert.Equal(90, GameData.GemsToSpend);
		Assert.Equal(90000, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(90, PlayerPrefs.GetInt("Gems"));
	}

	[Fact]
	public void Free5000OpensGetJarAndBuysTheFirstOffer()
	{
		NMenuManager manager = TapHidden(m => m.Free5000Button);

		Assert.True(manager.GetJarMenu.IsPanelShowing());
		// The button buys offer 0 as soon as the screen opens, giving 5,000 coins.
		Assert.Equal("Made purchase of index: 0", manager.MessageBox.MessageLabel.text);
		Assert.Equal(5000.ToString("N0"), manager.GetJarMenu.CurrentCoinsLabel.text);
	}

	[Fact]
	public void FreeGemsGivesFiveGemsOnceAndClosesOnEveryClaimAndOnBack()
	{
		NMenuManager manager = StartGame();
		Do("tap Menus/MainMenu/StoreButton");

		for (int i = 0; i < 2; i++)
		{
			Do("tap Menus/StoreMenu/FreeGemsButton");
			Do("tap Menus/FreeGemsPanel/ButtonGetFreeGems");
			Assert.False(manager.FreeGemsPanel.IsPanelShowing());
			// The second claim adds nothing: gems stay at 5 in memory and in prefs.
			Assert.Equal(5, GameData.GemsToSpend);
			Assert.Equal(5, PlayerPrefs.GetInt("Gems"));
		}
		Do("tap Menus/StoreMenu/FreeGemsButton");

		// Back on the reopened panel closes it and returns to the store.
		Do("back");

		Assert.False(manager.FreeGemsPanel.IsPanelShowing());
		Assert.Same(manager.StoreMenu, manager.WebBranding.CurrentMenu);
	}

	[Fact]
	public void HouseAdShowsPixelPerfectWithItsCloseButton()
	{
		NMenuManager manager = ShowAd();

		Assert.True(manager.DynamicAdMenu.IsPanelShowing());
		// The texture is scaled to 300 by 250.
		Assert.Equal(new Vector3(300, 250, 1), GameObject.Find(Ad + "slot1").transform.localScale);
		// The close button sits at (150, 125), half of each size.
		Assert.Equal(new Vector3(150, 125, -2), manager.DynamicAdMenu.CloseAdButton.transform.localPosition);
		Assert.Contains("Flurry: HouseAdShow Slot=slot1 URL=" + AdURL, Debug.History);
	}

	[Fact]
	public void TappingTheHouseAdOpensItsPage()
	{
		NMenuManager manager = ShowAd();

		Do("tap " + Ad + "slot1");

		Assert.False(manager.DynamicAdMenu.IsPanelShowing());
		Assert.Contains("Flurry: HouseAdClick Slot=slot1 URL=" + AdURL, Debug.History);
		// Tapping the ad opens exactly its address and closes the ad.
		Assert.Equal(new[] { AdURL }, Application.OpenedURLs);
	}

	[Fact]
	public void CloseSlidesTheHouseAdAway()
	{
		NMenuManager manager = ShowAd();

		Do("tap Menus/DynamicAdMenu/CloseAdButton");

		Assert.False(manager.DynamicAdMenu.IsPanelShowing());
		Assert.Same(manager.MainMenu, manager.WebBranding.CurrentMenu);
		// Close slides the ad parent to x -1068, compared to two decimal places.
		Assert.Equal(-1068f, manager.DynamicAdMenu.TransformParent.transform.localPosition.x, 2);
	}

	[Fact]
	public void SecondHouseAdReplacesTheFirst()
	{
		NMenuManager manager = ShowAd();

		Do("ad slot2 " + AdURL);

		// The first slot's texture is gone once the second is shown, and closing still returns to
		// the main menu.
		Assert.Null(GameObject.Find(Ad + "slot1"));
		Assert.NotNull(GameObject.Find(Ad + "slot2"));
		Do("tap Menus/DynamicAdMenu/CloseAdButton");
		Assert.Same(manager.MainMenu, manager.WebBranding.CurrentMenu);
	}

	[Fact]
	public void TwitterButtonPostsAndGives250Coins()
	{
		NMenuManager manager = TapHidden(m => m.TwitterButton);

		// On Editor the post is only logged. The 250 coins and the TwitterLiked flag are still
		// saved.
		Assert.Contains(Debug.History, line => line.StartsWith("Twitter posting message: "));
		Assert.Equal("250", manager.GetJarMenu.CurrentCoinsLabel.text);
		Assert.Equal(1, PlayerPrefs.GetInt("TwitterLiked"));
		Assert.Equal(250, PlayerPrefs.GetInt("Coins"));
	}
}
