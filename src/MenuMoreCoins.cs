/*
 * Drives the in-game store screen for coin and gem packs and a one-time resources pack, including
 * purchase requests, sale-day pricing and the rewards granted after a purchase. Show requests
 * store prices, lays each pack row out in sale or normal form and animates the panels in, while
 * coroutines poll until prices arrive and tick the sale countdowns. Button clicks request the
 * regular or promo product depending on SaleManager.IsSaleDay, and the OnBought callbacks wired in
 * Awake add coins or gems, mirror them into GameData and save. The AnimatingMenu flag, set for the
 * length of each show or hide tween, makes every click handler ignore input mid-animation.
 */
using System;
using System.Collections;
using UnityEngine;

public class MenuMoreCoins : IMenu
{
	/// <summary>
	/// One store row: the widgets for its reward text, price and sale decorations, plus the
	/// PriceLabel that holds the row's product IDs; SetAsSale and SetAsNormal switch between the
	/// two layouts.
	/// </summary>
	[Serializable]
	public class IAPButton
	{
		public ButtonEventHandler ButtonHandler;

		public UILabel ProductRewardAmountLabel;

		public UILabel ProductOriginalAwardLabel;

		public UITexture ProductOriginalStrikethrough;

		public GameObject OfferBadgeParent;

		public UILabel OfferBadgeAmount;

		public UISprite OfferBadgeBackground;

		/// <summary>
		/// Holds both the regular and optional promo product, so the row's text and price both come
		/// from here.
		/// </summary>
		public PriceLabel priceLabel;

		/// <summary>
		/// Only rows whose product has a promo variant get their text refreshed by UpdateTimers
		/// each second.
		/// </summary>
		public UILabel CountdownLabel;

		public UILabel LimitedOfferLabel;

		/// <summary>
		/// Sale layout raises the reward label to y 10 and the price label to y 14.5, against -5
		/// and -5.5 in SetAsNormal, making room for the sale badge, countdown and struck-through
		/// original reward that are switched on below.
		/// </summary>
		public void SetAsSale()
		{
			ProductRewardAmountLabel.gameObject.transform.localPosition = new Vector3(-170f, 10f, -1f);
			priceLabel.label.gameObject.transform.localPosition = new Vector3(180f, 14.5f, -1f);
			if (LimitedOfferLabel != null)
			{
				NGUITools.SetActive(LimitedOfferLabel.gameObject, true);
			}
			if (CountdownLabel != null)
			{
				NGUITools.SetActive(CountdownLabel.gameObject, true);
			}
			if (OfferBadgeParent != null)
			{
				NGUITools.SetActive(OfferBadgeParent, true);
			}
			if (ProductOriginalAwardLabel != null)
			{
				NGUITools.SetActive(ProductOriginalAwardLabel.gameObject, true);
			}
			if (ProductOriginalStrikethrough != null)
			{
				NGUITools.SetActive(ProductOriginalStrikethrough.gameObject, true);
			}
			// Rows without a promo product (for example GoldPack3Button) still enter the sale
			// layout but show the regular product's Display text.
			if (priceLabel.PromoIAPID != null)
			{
				ProductRewardAmountLabel.text = priceLabel.PromoIAPID.Display;
			}
			else
			{
				ProductRewardAmountLabel.text = priceLabel.IAPID.Display;
			}
			// IAPButton is a plain serializable class with no coroutine runner of its own, so the
			// price-polling coroutine is hosted on the menu manager.
			if (priceLabel.label != null)
			{
				NMenuManager.Manager.StartCoroutine(WaitForIncomingPrice());
			}
		}

		/// <summary>
		/// Restores the regular layout and text and hides every sale-only widget, each guarded
		/// against being unassigned in the scene.
		/// </summary>
		public void SetAsNormal()
		{
			if (ProductRewardAmountLabel != null)
			{
				ProductRewardAmountLabel.gameObject.transform.localPosition = new Vector3(-170f, -5f, -1f);
				ProductRewardAmountLabel.text = priceLabel.IAPID.Display;
			}
			if (priceLabel.label != null)
			{
				priceLabel.label.gameObject.transform.localPosition = new Vector3(180f, -5.5f, -1f);
			}
			if (LimitedOfferLabel != null)
			{
				NGUITools.SetActive(LimitedOfferLabel.gameObject, false);
			}
			if (CountdownLabel != null)
			{
				NGUITools.SetActive(CountdownLabel.gameObject, false);
			}
			if (OfferBadgeParent != null)
			{
				NGUITools.SetActive(OfferBadgeParent, false);
			}
			if (ProductOriginalAwardLabel != null)
			{
				NGUITools.SetActive(ProductOriginalAwardLabel.gameObject, false);
			}
			if (ProductOriginalStrikethrough != null)
			{
				NGUITools.SetActive(ProductOriginalStrikethrough.gameObject, false);
			}
			if (priceLabel.label != null)
			{
				NMenuManager.Manager.StartCoroutine(WaitForIncomingPrice());
			}
		}

		/// <summary>
		/// Shows "BUY" until the chosen product's Price is no longer empty, then swaps in the price
		/// string; the promo product is used only when it is a sale day and the row has one, the
		/// same rule PriceLabel.SetPrice applies.
		/// </summary>
		private IEnumerator WaitForIncomingPrice()
		{
			if (SaleManager.IsSaleDay() && priceLabel.PromoIAPID != null)
			{
				priceLabel.label.text = "BUY";
				// Polls once per frame; prices fill in after Show calls RequestPurchasePrices, and
				// if a price never arrives the label stays "BUY".
				while (priceLabel.PromoIAPID.Price == string.Empty)
				{
					yield return new WaitForEndOfFrame();
				}
				priceLabel.label.text = priceLabel.PromoIAPID.Price;
			}
			else
			{
				priceLabel.label.text = "BUY";
				while (priceLabel.IAPID.Price == string.Empty)
				{
					yield return new WaitForEndOfFrame();
				}
				priceLabel.label.text = priceLabel.IAPID.Price;
			}
		}
	}

	/// <summary>
	/// Pairs a price label with a regular product and an optional promo product; the
	/// ResourcePackLabel uses it alone, without a row.
	/// </summary>
	[Serializable]
	public class PriceLabel
	{
		public UILabel label;

		public AVInAppID IAPID;

		/// <summary>
		/// Left null for packs with no sale variant, which makes every sale-day check here fall
		/// back to IAPID.
		/// </summary>
		public AVInAppID PromoIAPID;

		/// <summary>
		/// One-shot version of WaitForIncomingPrice: it writes whatever price is known right now
		/// and does not wait for a later one.
		/// </summary>
		public void SetPrice()
		{
			if (label != null)
			{
				if (SaleManager.IsSaleDay() && PromoIAPID != null)
				{
					label.text = PromoIAPID.Price;
				}
				else
				{
					label.text = IAPID.Price;
				}
				// An empty price means it has not been fetched yet, so "BUY" is shown instead of a
				// blank label.
				if (label.text == string.Empty)
				{
					label.text = "BUY";
				}
			}
		}
	}

	private const float HeightFreeCoins = -180f;

	private const float HeightBronzeCoins = -285f;

	private const float HeightSilverCoins = -390f;

	private const float HeightGoldCoins = -495f;

	private const float HeightGoldTwoCoins = -600f;

	private const float HeightResourcesCoins = -775f;

	/// <summary>
	/// Default product pairs per row; GoldPack1, GoldPack2, GoldPack5 and GemPack1 carry promo
	/// variants, matching the four countdown labels updated in UpdateTimers and the four click
	/// handlers that branch on sale day.
	/// </summary>
	public IAPButton GoldPack1Button = new IAPButton
	{
		priceLabel = new PriceLabel
		{
			IAPID = AVInAppUnity.BronzePurchase,
			PromoIAPID = AVInAppUnity.BronzePurchasePromo
		}
	};

	public IAPButton GoldPack2Button = new IAPButton
	{
		priceLabel = new PriceLabel
		{
			IAPID = AVInAppUnity.SilverPurchase,
			PromoIAPID = AVInAppUnity.SilverPurchasePromo
		}
	};

	/// <summary>
	/// No promo product, so on a sale day this row shows the sale layout but is still bought and
	/// priced as GoldPurchase.
	/// </summary>
	public IAPButton GoldPack3Button = new IAPButton
	{
		priceLabel = new PriceLabel
		{
			IAPID = AVInAppUnity.GoldPurchase
		}
	};

	public IAPButton GoldPack4Button = new IAPButton
	{
		priceLabel = new PriceLabel
		{
			IAPID = AVInAppUnity.GoldLargePurchase
		}
	};

	public IAPButton GoldPack5Button = new IAPButton
	{
		priceLabel = new PriceLabel
		{
			IAPID = AVInAppUnity.GoldSuperLargePurchase,
			PromoIAPID = AVInAppUnity.GoldSuperLargePurchasePromo
		}
	};

	public IAPButton GemPack1Button = new IAPButton
	{
		priceLabel = new PriceLabel
		{
			IAPID = AVInAppUnity.GemPurchase1,
			PromoIAPID = AVInAppUnity.GemPurchase1Promo
		}
	};

	public IAPButton GemPack2Button = new IAPButton
	{
		priceLabel = new PriceLabel
		{
			IAPID = AVInAppUnity.GemPurchase2
		}
	};

	public IAPButton GemPack3Button = new IAPButton
	{
		priceLabel = new PriceLabel
		{
			IAPID = AVInAppUnity.GemPurchase3
		}
	};

	public IAPButton GemPack4Button = new IAPButton
	{
		priceLabel = new PriceLabel
		{
			IAPID = AVInAppUnity.GemPurchase4
		}
	};

	/// <summary>
	/// Price-only entry for the resources pack, which has no IAPButton and is bought through
	/// ResourcesButton.
	/// </summary>
	public PriceLabel ResourcePackLabel = new PriceLabel
	{
		IAPID = AVInAppUnity.DiamondPurchase
	};

	public UILabel TitleLabel;

	public ButtonEventHandler BackButton;

	public ButtonEventHandler RestoreButton;

	public ButtonEventHandler TwitterButton;

	public ButtonEventHandler FacebookButton;

	public ButtonEventHandler FreeCoinsButton;

	public ButtonEventHandler Free5000Button;

	public ButtonEventHandler BronzeButton;

	public ButtonEventHandler SilverButton;

	public ButtonEventHandler GoldButton;

	public ButtonEventHandler GoldTwoButton;

	public ButtonEventHandler ResourcesButton;

	public GameObject ButtonParentObject;

	public GameObject ScrollAnimatorParent;

	/// <summary>
	/// True while a show or hide tween is running; click handlers check it so a tap mid-animation
	/// neither starts a purchase nor queues a second hide.
	/// </summary>
	private bool AnimatingMenu;

	public UIPanel ScrollPanel;

	public UITable ScrollTable;

	/// <summary>
	/// Assigning OnBought rather than adding to it replaces any earlier callback on each product,
	/// so these handlers are the ones that fire after purchases made anywhere the same product
	/// objects are used.
	/// </summary>
	private void Awake()
	{
		AVInAppUnity.BronzePurchase.OnBought = OnBronzePurchaseBought;
		AVInAppUnity.SilverPurchase.OnBought = OnSilverPurchaseBought;
		AVInAppUnity.GoldPurchase.OnBought = OnGoldPurchaseBought;
		AVInAppUnity.GoldLargePurchase.OnBought = OnGoldLargePurchaseBought;
		AVInAppUnity.DiamondPurchase.OnBought = OnDiamondPurchaseBought;
		AVInAppUnity.GemPurchase1.OnBought = OnGemPack1Bought;
		AVInAppUnity.GemPurchase2.OnBought = OnGemPack2Bought;
		AVInAppUnity.GemPurchase3.OnBought = OnGemPack3Bought;
		AVInAppUnity.GemPurchase4.OnBought = OnGemPack4Bought;
		// Promo products share the regular product's callback; the callback itself re-checks
		// IsSaleDay to pick the reward amount.
		AVInAppUnity.BronzePurchasePromo.OnBought = OnBronzePurchaseBought;
		AVInAppUnity.SilverPurchasePromo.OnBought = OnSilverPurchaseBought;
		AVInAppUnity.GoldSuperLargePurchase.OnBought = OnGoldSuperLargePurchaseBought;
		AVInAppUnity.GoldSuperLargePurchasePromo.OnBought = OnGoldSuperLargePurchaseBought;
		AVInAppUnity.GemPurchase1Promo.OnBought = OnGemPack1Bought;
		// Started once here, so countdowns run only if it is already a sale day when the menu
		// wakes; the loop ends when the sale does and is not restarted by Show.
		StartCoroutine(UpdateTimers());
	}

	/// <summary>
	/// Click subscriptions are made in Start so that every handler is attached once per menu
	/// instance, not on each Show.
	/// </summary>
	private void Start()
	{
		BackButton.onTouchUpInside += BackButtonOnClick;
		RestoreButton.onTouchUpInside += RestoreButtonOnClick;
		FacebookButton.onTouchUpInside += FacebookButtonOnClick;
		TwitterButton.onTouchUpInside += TwitterButtonOnClick;
		FreeCoinsButton.onTouchUpInside += FreeCoinsOnClick;
		Free5000Button.onTouchUpInside += Free5000ButtonOnClick;
		GoldPack1Button.ButtonHandler.onTouchUpInside += BronzeButtonOnClick;
		GoldPack2Button.ButtonHandler.onTouchUpInside += SilverButtonOnClick;
		GoldPack3Button.ButtonHandler.onTouchUpInside += GoldButtonOnClick;
		GoldPack4Button.ButtonHandler.onTouchUpInside += GoldTwoButtonOnClick;
		GoldPack5Button.ButtonHandler.onTouchUpInside += GoldPack5OnClick;
		ResourcesButton.onTouchUpInside += ResourcesButtonOnClick;
		GemPack1Button.ButtonHandler.onTouchUpInside += GemPack1ButtonOnClick;
		GemPack2Button.ButtonHandler.onTouchUpInside += GemPack2ButtonOnClick;
		GemPack3Button.ButtonHandler.onTouchUpInside += GemPack3ButtonOnClick;
		GemPack4Button.ButtonHandler.onTouchUpInside += GemPack4ButtonOnClick;
	}

	/// <summary>
	/// Order matters: prices are requested before the rows start their polling coroutines, and the
	/// table is repositioned after the optional buttons are hidden so the layout closes the gaps.
	/// </summary>
	public override void Show()
	{
		base.Show();
		// Starts the asynchronous price fetch that WaitForIncomingPrice and SetGold5OriginalReward
		// wait on.
		AVInAppUnity.Instance.RequestPurchasePrices();
		if (PlayerData.FacebookLiked == 1)
		{
			NGUITools.SetActive(FacebookButton.gameObject, false);
		}
		StartCoroutine(AnimatedShow());
		// The free-coin and social buttons are hidden on every Show regardless of the liked state
		// checked just above.
		NGUITools.SetActive(Free5000Button.gameObject, false);
		NGUITools.SetActive(FreeCoinsButton.gameObject, false);
		if (FacebookButton != null)
		{
			NGUITools.SetActive(FacebookButton.gameObject, false);
		}
		if (TwitterButton != null)
		{
			NGUITools.SetActive(TwitterButton.gameObject, false);
		}
		// UITable lays its rows out again so hidden children do not leave empty slots.
		ScrollTable.Reposition();
		NGUITools.SetActive(ScrollAnimatorParent, true);
		NGUITools.SetActive(ScrollPanel.gameObject, true);
		ResourcePackLabel.SetPrice();
		// Sale state is read once for all rows here; a sale that starts or ends while the menu is
		// open is not reflected until the next Show.
		if (SaleManager.IsSaleDay())
		{
			GoldPack1Button.SetAsSale();
			GoldPack2Button.SetAsSale();
			GoldPack3Button.SetAsSale();
			GoldPack4Button.SetAsSale();
			GoldPack5Button.SetAsSale();
			GemPack1Button.SetAsSale();
			GemPack2Button.SetAsSale();
			GemPack3Button.SetAsSale();
			GemPack4Button.SetAsSale();
		}
		else
		{
			GoldPack1Button.SetAsNormal();
			GoldPack2Button.SetAsNormal();
			GoldPack3Button.SetAsNormal();
			GoldPack4Button.SetAsNormal();
			GoldPack5Button.SetAsNormal();
			GemPack1Button.SetAsNormal();
			GemPack2Button.SetAsNormal();
			GemPack3Button.SetAsNormal();
			GemPack4Button.SetAsNormal();
		}
		// Fills GoldPack5's "original" label with the regular pack's price, shown struck through
		// next to the promo price during a sale.
		StartCoroutine(SetGold5OriginalReward());
	}

	/// <summary>
	/// Shows "..." until the regular GoldSuperLargePurchase price is known, polling each frame like
	/// WaitForIncomingPrice.
	/// </summary>
	private IEnumerator SetGold5OriginalReward()
	{
		GoldPack5Button.ProductOriginalAwardLabel.text = "...";
		while (GoldPack5Button.priceLabel.IAPID.Price == string.Empty)
		{
			yield return new WaitForEndOfFrame();
		}
		GoldPack5Button.ProductOriginalAwardLabel.text = GoldPack5Button.priceLabel.IAPID.Price;
	}

	/// <summary>
	/// Writes SaleManager.TimeUntilSaleEnd into the four promo rows' countdown labels once per
	/// second until IsSaleDay turns false.
	/// </summary>
	private IEnumerator UpdateTimers()
	{
		while (SaleManager.IsSaleDay())
		{
			string timeStamp = SaleManager.TimeUntilSaleEnd();
			GoldPack1Button.CountdownLabel.text = timeStamp;
			GoldPack2Button.CountdownLabel.text = timeStamp;
			GoldPack5Button.CountdownLabel.text = timeStamp;
			GemPack1Button.CountdownLabel.text = timeStamp;
			yield return new WaitForSeconds(1f);
		}
	}

	/// <summary>
	/// Snaps both panels to their off-screen start positions, then slides the scroll area in
	/// followed about 0.027 s later by the buttons; AnimatingMenu clears only after a full
	/// TWEEN_POSITION_TIME has passed from the second tween's start.
	/// </summary>
	private IEnumerator AnimatedShow()
	{
		AnimatingMenu = true;
		ResetTransformsForAnimation();
		AVUtility.TweenPositionEaseInOut(ScrollAnimatorParent, TWEEN_POSITION_TIME, Vector3.zero);
		yield return new WaitForSeconds(0.026666667f);
		AVUtility.TweenPositionEaseInOut(ButtonParentObject, TWEEN_POSITION_TIME, Vector3.zero);
		yield return new WaitForSeconds(TWEEN_POSITION_TIME);
		AnimatingMenu = false;
	}

	/// <summary>
	/// Reverse of AnimatedShow: buttons slide down to y -240, then about 0.067 s later the scroll
	/// area slides to the off-screen tab offset, and finishAction runs once that second tween has
	/// had TWEEN_POSITION_TIME to finish.
	/// </summary>
	private IEnumerator AnimatedHide(System.Action finishAction)
	{
		AnimatingMenu = true;
		AVUtility.TweenPositionEaseInOut(ButtonParentObject, TWEEN_POSITION_TIME, new Vector3(0f, -240f, 0f));
		yield return new WaitForSeconds(0.06666667f);
		AVUtility.TweenPositionEaseInOut(ScrollAnimatorParent, TWEEN_POSITION_TIME, new Vector3(NMenuManager.TabXOffscreenOffset, 0f, 0f));
		yield return new WaitForSeconds(TWEEN_POSITION_TIME);
		// Callers pass their navigation here so the next menu is shown only after this one has
		// fully left the screen.
		finishAction();
		AnimatingMenu = false;
	}

	/// <summary>
	/// These are the same positions AnimatedHide tweens to, so a show always starts from where a
	/// hide ended.
	/// </summary>
	private void ResetTransformsForAnimation()
	{
		ButtonParentObject.transform.localPosition = new Vector3(0f, -240f, 0f);
		ScrollAnimatorParent.transform.localPosition = new Vector3(NMenuManager.TabXOffscreenOffset, 0f, 0f);
	}

	/// <summary>
	/// Hides this menu, then opens the GetJar menu and starts a purchase with argument 0 there.
	/// </summary>
	private void Free5000ButtonOnClick(object sender, EventArgs e)
	{
		if (!AnimatingMenu)
		{
			AudioManager.PlayMenuForward();
			StartCoroutine(AnimatedHide(delegate
			{
				NMenuManager.Manager.DisplayGetJarMenu();
				AVGetJarManager.Instance.MakePurchase(0);
				Flurry.TrackEvent("GetJarOpen", "More Coins Free 5000 Button", "Location");
			}));
		}
	}

	private void FreeCoinsOnClick(object sender, EventArgs e)
	{
		if (!AnimatingMenu)
		{
			AudioManager.PlayMenuForward();
			StartCoroutine(AnimatedHide(delegate
			{
				NMenuManager.Manager.DisplayGetJarMenu();
				Flurry.TrackEvent("GetJarOpen", "More Coins", "Location");
			}));
		}
	}

	/// <summary>
	/// Buys the promo product on a sale day and the regular one otherwise; the coins are granted
	/// later, only when the store calls OnBronzePurchaseBought.
	/// </summary>
	private void BronzeButtonOnClick(object sender, EventArgs e)
	{
		if (!AnimatingMenu)
		{
			AudioManager.PlayMenuForward();
			if (AVInAppUnity.Instance != null)
			{
				if (SaleManager.IsSaleDay())
				{
					AVInAppUnity.Instance.RequestPurchase(AVInAppUnity.BronzePurchasePromo);
					Flurry.TrackEvent("InitiatedPurchase", AVInAppUnity.BronzePurchasePromo.Name, "Purchase");
				}
				else
				{
					AVInAppUnity.Instance.RequestPurchase(AVInAppUnity.BronzePurchase);
					Flurry.TrackEvent("InitiatedPurchase", AVInAppUnity.BronzePurchase.Name, "Purchase");
				}
			}
		}
	}

	private void SilverButtonOnClick(object sender, EventArgs e)
	{
		if (!AnimatingMenu)
		{
			AudioManager.PlayMenuForward();
			if (AVInAppUnity.Instance != null)
			{
				if (SaleManager.IsSaleDay())
				{
					AVInAppUnity.Instance.RequestPurchase(AVInAppUnity.SilverPurchasePromo);
					Flurry.TrackEvent("InitiatedPurchase", AVInAppUnity.SilverPurchasePromo.Name, "Purchase");
				}
				else
				{
					AVInAppUnity.Instance.RequestPurchase(AVInAppUnity.SilverPurchase);
					Flurry.TrackEvent("InitiatedPurchase", AVInAppUnity.SilverPurchase.Name, "Purchase");
				}
			}
		}
	}

	/// <summary>
	/// No sale branch, since this pack has no promo product.
	/// </summary>
	private void GoldButtonOnClick(object sender, EventArgs e)
	{
		if (!AnimatingMenu)
		{
			AudioManager.PlayMenuForward();
			if (AVInAppUnity.Instance != null)
			{
				AVInAppUnity.Instance.RequestPurchase(AVInAppUnity.GoldPurchase);
			}
			Flurry.TrackEvent("InitiatedPurchase", AVInAppUnity.GoldPurchase.Name, "Purchase");
		}
	}

	private void GoldTwoButtonOnClick(object sender, EventArgs e)
	{
		if (!AnimatingMenu)
		{
			AudioManager.PlayMenuForward();
			if (AVInAppUnity.Instance != null)
			{
				AVInAppUnity.Instance.RequestPurchase(AVInAppUnity.GoldLargePurchase);
			}
			Flurry.TrackEvent("InitiatedPurchase", AVInAppUnity.GoldLargePurchase.Name, "Purchase");
		}
	}

	/// <summary>
	/// Same rule as the other handlers, written as an early return: ignored while AnimatingMenu is
	/// set.
	/// </summary>
	private void GoldPack5OnClick(object sender, EventArgs e)
	{
		if (AnimatingMenu)
		{
			return;
		}
		AudioManager.PlayMenuForward();
		if (AVInAppUnity.Instance != null)
		{
			if (SaleManager.IsSaleDay())
			{
				AVInAppUnity.Instance.RequestPurchase(AVInAppUnity.GoldSuperLargePurchasePromo);
				Flurry.TrackEvent("InitiatedPurchase", AVInAppUnity.GoldSuperLargePurchasePromo.Name, "Purchase");
			}
			else
			{
				AVInAppUnity.Instance.RequestPurchase(AVInAppUnity.GoldSuperLargePurchase);
				Flurry.TrackEvent("InitiatedPurchase", AVInAppUnity.GoldSuperLargePurchase.Name, "Purchase");
			}
		}
	}

	private void ResourcesButtonOnClick(object sender, EventArgs e)
	{
		if (!AnimatingMenu)
		{
			AudioManager.PlayMenuForward();
			if (AVInAppUnity.Instance != null)
			{
				AVInAppUnity.Instance.RequestPurchase(AVInAppUnity.DiamondPurchase);
			}
			Flurry.TrackEvent("InitiatedPurchase", AVInAppUnity.DiamondPurchase.Name, "Purchase");
		}
	}

	private void GemPack1ButtonOnClick(object sender, EventArgs e)
	{
		if (AnimatingMenu)
		{
			return;
		}
		AudioManager.PlayMenuForward();
		if (AVInAppUnity.Instance != null)
		{
			if (SaleManager.IsSaleDay())
			{
				AVInAppUnity.Instance.RequestPurchase(AVInAppUnity.GemPurchase1Promo);
				Flurry.TrackEvent("InitiatedPurchase", AVInAppUnity.GemPurchase1Promo.Name, "Purchase");
			}
			else
			{
				AVInAppUnity.Instance.RequestPurchase(AVInAppUnity.GemPurchase1);
				Flurry.TrackEvent("InitiatedPurchase", AVInAppUnity.GemPurchase1.Name, "Purchase");
			}
		}
	}

	private void GemPack2ButtonOnClick(object sender, EventArgs e)
	{
		if (!AnimatingMenu)
		{
			AudioManager.PlayMenuForward();
			if (AVInAppUnity.Instance != null)
			{
				AVInAppUnity.Instance.RequestPurchase(AVInAppUnity.GemPurchase2);
			}
			Flurry.TrackEvent("InitiatedPurchase", AVInAppUnity.GemPurchase2.Name, "Purchase");
		}
	}

	private void GemPack3ButtonOnClick(object sender, EventArgs e)
	{
		if (!AnimatingMenu)
		{
			AudioManager.PlayMenuForward();
			if (AVInAppUnity.Instance != null)
			{
				AVInAppUnity.Instance.RequestPurchase(AVInAppUnity.GemPurchase3);
			}
			Flurry.TrackEvent("InitiatedPurchase", AVInAppUnity.GemPurchase3.Name, "Purchase");
		}
	}

	private void GemPack4ButtonOnClick(object sender, EventArgs e)
	{
		if (!AnimatingMenu)
		{
			AudioManager.PlayMenuForward();
			if (AVInAppUnity.Instance != null)
			{
				AVInAppUnity.Instance.RequestPurchase(AVInAppUnity.GemPurchase4);
			}
			Flurry.TrackEvent("InitiatedPurchase", AVInAppUnity.GemPurchase4.Name, "Purchase");
		}
	}

	/// <summary>
	/// Acts only when the panel is showing and idle; the button is hidden straight after calling
	/// Like, and no reward is granted here.
	/// </summary>
	private void FacebookButtonOnClick(object sender, EventArgs e)
	{
		if (IsPanelShowing() && !AnimatingMenu)
		{
			AVFacebookUnity.Instance.Like();
			AudioManager.PlayMenuForward();
			NGUITools.SetActive(FacebookButton.gameObject, false);
			Flurry.TrackEvent("SocialLogin", "Facebook", "Platform", "More Coins", "Location");
		}
	}

	/// <summary>
	/// Grants 250 coins as soon as the post call is made, marks TwitterLiked, refreshes the coin
	/// display and saves, then hides the button.
	/// </summary>
	private void TwitterButtonOnClick(object sender, EventArgs e)
	{
		if (IsPanelShowing() && !AnimatingMenu)
		{
			AVTwitterUnity.Instance.PostMessage("I'm playing Angry Gran Run on my phone! Get it at http://game.example/get #AngryGran");
			PlayerData.TwitterLiked = 1;
			PlayerData.Coins += 250;
			NMenuManager.Manager.UpdateMenuCoinDisplay();
			AudioManager.PlayShopUpgrade();
			AudioManager.PlayMenuForward();
			NGUITools.SetActive(TwitterButton.gameObject, false);
			PlayerData.SaveAll();
			Flurry.TrackEvent("SocialLogin", "Twitter", "Platform", "More Coins", "Location");
		}
	}

	/// <summary>
	/// Asks the store to replay earlier purchases; any restored product arrives through the
	/// OnBought callbacks set in Awake.
	/// </summary>
	private void RestoreButtonOnClick(object sender, EventArgs e)
	{
		if (!AnimatingMenu)
		{
			AVInAppUnity.Instance.RestorePurchases();
			AudioManager.PlayMenuForward();
			Flurry.TrackEvent("RestorePurchasesMoreCoinsPressed");
		}
	}

	/// <summary>
	/// Pops this menu only after the hide animation finishes, so the back action cannot run twice
	/// while AnimatingMenu is set.
	/// </summary>
	private void BackButtonOnClick(object sender, EventArgs e)
	{
		if (!AnimatingMenu)
		{
			AudioManager.PlayMenuBack();
			StartCoroutine(AnimatedHide(delegate
			{
				NMenuManager.Manager.PopMenu();
			}));
		}
	}

	/// <summary>
	/// Routes the device back key through the same guarded path; the handler ignores its sender and
	/// event arguments, so nulls are fine.
	/// </summary>
	public override void OnBackButtonPressed()
	{
		BackButtonOnClick(null, null);
	}

	/// <summary>
	/// The amount follows the sale state at the moment the callback runs, not which product was
	/// bought: 9999 coins on a sale day, 4999 otherwise.
	/// </summary>
	private void OnBronzePurchaseBought()
	{
		if (SaleManager.IsSaleDay())
		{
			PlayerData.Coins += 9999;
		}
		else
		{
			PlayerData.Coins += 4999;
		}
		// Each reward callback copies the new total into GameData, refreshes the on-screen count
		// and then saves, keeping the stored and displayed balances in step.
		GameData.CoinsToSpend = PlayerData.Coins;
		AudioManager.PlayShopUpgrade();
		NMenuManager.Manager.UpdateMenuCoinDisplay();
		PlayerData.SaveAll();
	}

	private void OnSilverPurchaseBought()
	{
		if (SaleManager.IsSaleDay())
		{
			PlayerData.Coins += 75000;
		}
		else
		{
			PlayerData.Coins += 50000;
		}
		GameData.CoinsToSpend = PlayerData.Coins;
		AudioManager.PlayShopUpgrade();
		NMenuManager.Manager.UpdateMenuCoinDisplay();
		PlayerData.SaveAll();
	}

	private void OnGoldPurchaseBought()
	{
		PlayerData.Coins += 300000;
		GameData.CoinsToSpend = PlayerData.Coins;
		AudioManager.PlayShopUpgrade();
		NMenuManager.Manager.UpdateMenuCoinDisplay();
		PlayerData.SaveAll();
	}

	/// <summary>
	/// One-time pack: 150000 coins, two skins unlocked with skin 6 selected, and +2 each of
	/// DoubleJump, Resurrection, Boost and SuperBoost, then a message box telling the player about
	/// the costume.
	/// </summary>
	private void OnDiamondPurchaseBought()
	{
		// A PlayerPrefs flag of 1 means the pack was already granted, so a repeat callback (for
		// example from RestorePurchases) adds nothing.
		if (PlayerPrefs.GetInt("somegreatkey") == 1)
		{
			return;
		}
		PlayerData.Coins += 150000;
		GameData.CoinsToSpend = PlayerData.Coins;
		NMenuManager.Manager.UpdateMenuCoinDisplay();
		PlayerData.SkinFUnlocked = 1;
		PlayerData.SkinGUnlocked = 1;
		PlayerData.SkinSelected = 6;
		PlayerData.DoubleJump += 2;
		PlayerData.Resurrection += 2;
		PlayerData.Boost += 2;
		PlayerData.SuperBoost += 2;
		AudioManager.PlayShopUpgrade();
		// The flag is set before SaveAll so it is persisted together with the granted items.
		PlayerPrefs.SetInt("somegreatkey", 1);
		PlayerData.SaveAll();
		AVMsgBox.Show("Resources Pack", "Now you've bought the Resources Pack, you've been equipped with the Penguin Costume!");
	}

	private void OnGoldLargePurchaseBought()
	{
		PlayerData.Coins += 1000000;
		GameData.CoinsToSpend = PlayerData.Coins;
		AudioManager.PlayShopUpgrade();
		NMenuManager.Manager.UpdateMenuCoinDisplay();
		PlayerData.SaveAll();
	}

	/// <summary>
	/// Shared by the regular and promo super-large products, so either grants 2200000 coins.
	/// </summary>
	private void OnGoldSuperLargePurchaseBought()
	{
		PlayerData.Coins += 2200000;
		GameData.CoinsToSpend = PlayerData.Coins;
		AudioManager.PlayShopUpgrade();
		NMenuManager.Manager.UpdateMenuCoinDisplay();
		PlayerData.SaveAll();
	}

	/// <summary>
	/// Same sale-time rule as the bronze pack, in gems: 50 on a sale day, 30 otherwise, mirrored
	/// into GameData.GemsToSpend.
	/// </summary>
	private void OnGemPack1Bought()
	{
		if (SaleManager.IsSaleDay())
		{
			PlayerData.Gems += 50;
		}
		else
		{
			PlayerData.Gems += 30;
		}
		GameData.GemsToSpend = PlayerData.Gems;
		AudioManager.PlayShopUpgrade();
		NMenuManager.Manager.UpdateMenuCoinDisplay();
		PlayerData.SaveAll();
	}

	private void OnGemPack2Bought()
	{
		PlayerData.Gems += 150;
		GameData.GemsToSpend = PlayerData.Gems;
		AudioManager.PlayShopUpgrade();
		NMenuManager.Manager.UpdateMenuCoinDisplay();
		PlayerData.SaveAll();
	}

	private void OnGemPack3Bought()
	{
		PlayerData.Gems += 450;
		GameData.GemsToSpend = PlayerData.Gems;
		AudioManager.PlayShopUpgrade();
		NMenuManager.Manager.UpdateMenuCoinDisplay();
		PlayerData.SaveAll();
	}

	private void OnGemPack4Bought()
	{
		PlayerData.Gems += 1500;
		GameData.GemsToSpend = PlayerData.Gems;
		AudioManager.PlayShopUpgrade();
		NMenuManager.Manager.UpdateMenuCoinDisplay();
		PlayerData.SaveAll();
	}
}
