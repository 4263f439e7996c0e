/*
 * Shows eight offer buttons whose handlers each pass a fixed index, 0 for A up to 7 for H, to
 * AVGetJarManager.Instance.MakePurchase. Show refreshes the coin and gem labels and slides the top
 * and bottom anchor groups in from 100 units above and below, while the tiled background fades in
 * over TWEEN_COLOR_TIME. The back button and Android back both run AnimatedHide, which reverses
 * those tweens, waits for them to finish and then pops this menu. m_AnimatingMenu blocks a second
 * back press while that runs.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Menu that lists GetJar offers.
/// </summary>
public class MenuGetJar : IMenu
{
	/// <summary>
	/// Tween time between colors.
	/// </summary>
	private const float TWEEN_COLOR_TIME = 0.4f;
	
	/// <summary>
	/// Spacing between offers; not read at present.
	/// </summary>
	private const float OfferSpacing = 150;
	
	/// <summary>
	/// Whether or not the menu is animating.
	/// </summary>
	private bool m_AnimatingMenu = false;

	// Main Buttons
	public ButtonEventHandler BackButton = null;
	/// <summary>
	/// Buttons A to H map in order to offer indices 0 to 7 in the handlers below, so swapping
	/// button references changes which offer each one opens.
	/// </summary>
	public ButtonEventHandler OfferAButton = null;
	public ButtonEventHandler OfferBButton = null;
	public ButtonEventHandler OfferCButton = null;
	public ButtonEventHandler OfferDButton = null;
	public ButtonEventHandler OfferEButton = null;
	public ButtonEventHandler OfferFButton = null;
	public ButtonEventHandler OfferGButton = null;
	public ButtonEventHandler OfferHButton = null;

	//other
	public UILabel CurrentCoinsLabel = null;
	public UILabel CurrentGemsLabel = null;
	public UITiledSprite BackgroundSprite = null;
	
	public GameObject TopAnchorOffsetObject = null;
	public GameObject BottomAnchorOffsetObject = null;
	public GameObject OfferAOffsetObject = null;
	public GameObject OfferBOffsetObject = null;
	public GameObject OfferCOffsetObject = null;
	public GameObject OfferDOffsetObject = null;
	
	/// <summary>
	/// Each handler is subscribed once here, so repeated Show calls reuse them without adding
	/// duplicates.
	/// </summary>
	private void Start()
	{	
		// Main Buttons
		BackButton.onTouchUpInside += BackButtonOnClick;
		OfferAButton.onTouchUpInside += OfferAButtonOnClick;
		OfferBButton.onTouchUpInside += OfferBButtonOnClick;
		OfferCButton.onTouchUpInside += OfferCButtonOnClick;
		OfferDButton.onTouchUpInside += OfferDButtonOnClick;
		OfferEButton.onTouchUpInside += OfferEButtonOnClick;
		OfferFButton.onTouchUpInside += OfferFButtonOnClick;
		OfferGButton.onTouchUpInside += OfferGButtonOnClick;
		OfferHButton.onTouchUpInside += OfferHButtonOnClick;
	}
	
	/// <summary>
	/// Show this instance.
	/// </summary>
	public override void Show()
	{		
		base.Show();
		
		// StartCoroutine runs AnimatedShow up to its yield break at once, so the tweens start in
		// this same frame, before the labels update.
		StartCoroutine(AnimatedShow());
		UpdateCoins();
	}

	public void UpdateCoins()
	{
		// The "N0" format adds group separators and drops decimals, so 12345 coins shows as 12,345
		// where the culture uses commas.
		CurrentCoinsLabel.text = PlayerData.Coins.ToString("N0");
		CurrentGemsLabel.text = PlayerData.Gems.ToString("N0");
	}
	
	/// <summary>
	/// Animations the show.
	/// </summary>
	/// <returns>
	/// The show.
	/// </returns>
	private IEnumerator AnimatedShow()
	{
		// Start positions
		TopAnchorOffsetObject.transform.localPosition = new Vector3(0, 100, 0);
		BottomAnchorOffsetObject.transform.localPosition = new Vector3(0, -100, 0);
		// Alpha 0 makes the background fully transparent as the starting colour of the fade-in.
		BackgroundSprite.color = new Color(255, 255, 255, 0);
	
		// Animation
		TweenPosition topTween = TweenPosition.Begin(TopAnchorOffsetObject, TWEEN_COLOR_TIME, Vector3.zero);
		topTween.method = UITweener.Method.EaseInOut;
		TweenPosition bottomTween = TweenPosition.Begin(BottomAnchorOffsetObject, TWEEN_COLOR_TIME, Vector3.zero);
		bottomTween.method = UITweener.Method.EaseInOut;
		TweenColor backgroundColorTween = TweenColor.Begin(BackgroundSprite.gameObject, TWEEN_COLOR_TIME, Color.white);
		backgroundColorTween.method = UITweener.Method.EaseInOut;
	
		// AnimatedShow never sets m_AnimatingMenu, so a back press during the show tweens is
		// accepted at once.
		yield break;
	}
	
	public override void Hide()
	{
		base.Hide();
		
		// Restores the offscreen positions and transparent colour that AnimatedShow starts from,
		// so the next Show looks the same.
		TopAnchorOffsetObject.transform.localPosition = new Vector3(0, 100, 0);
		BottomAnchorOffsetObject.transform.localPosition = new Vector3(0, -100, 0);
		BackgroundSprite.color = new Color(255, 255, 255, 0);
	}
	
	/// <summary>
	/// Animations the hide.
	/// </summary>
	/// <returns>
	/// The hide.
	/// </returns>
	private IEnumerator AnimatedHide()
	{
		m_AnimatingMenu = true;

		// Animation
		TweenPosition topTween = TweenPosition.Begin(TopAnchorOffsetObject, TWEEN_COLOR_TIME, new Vector3(0, 100, 0));
		topTween.method = UITweener.Method.EaseInOut;
		TweenPosition bottomTween = TweenPosition.Begin(BottomAnchorOffsetObject, TWEEN_COLOR_TIME, new Vector3(0, -100, 0));
		bottomTween.method = UITweener.Method.EaseInOut;
		TweenColor backgroundColorTween = TweenColor.Begin(BackgroundSprite.gameObject, TWEEN_COLOR_TIME, new Color(255, 255, 255, 0));
		backgroundColorTween.method = UITweener.Method.EaseInOut;
		
		// Waiting the full tween time lets the slide-out finish before PopMenu changes the active
		// menu.
		yield return new WaitForSeconds(TWEEN_COLOR_TIME);
		
		NMenuManager.Manager.PopMenu();
		// The flag is cleared only after PopMenu, so every back press during the wait is ignored.
		m_AnimatingMenu = false;
	}
	
	/// <summary>
	/// Handles when the Back Button is clicked from the NGUI menu.
	/// </summary>
	/// <param name='sender'>
	/// Sender.
	/// </param>
	/// <param name='e'>
	/// Arguments.
	/// </param>
	private void BackButtonOnClick(object sender, System.EventArgs e)
	{
		// Skipping presses while a hide runs keeps PopMenu from being called twice.
		if (m_AnimatingMenu == false)
		{
			StartCoroutine(AnimatedHide());
			AudioManager.PlayMenuBack();
		}
	}
	
	/// <summary>
	/// I am the Android back button pressed handler.
	/// </summary>
	public override void OnBackButtonPressed()
	{
		// Null sender and args are passed because BackButtonOnClick reads neither.
		BackButtonOnClick(null, null);
	}

	#region GetJar Buttons
	
	//button calls to methods in AVGetJarManager
	private void OfferAButtonOnClick(System.Object sender, System.EventArgs e)
	{
		// Each offer handler passes only its fixed index and leaves the purchase itself to
		// AVGetJarManager.
		AVGetJarManager.Instance.MakePurchase(0);
	}
	
	private void OfferBButtonOnClick(System.Object sender, System.EventArgs e)
	{
		AVGetJarManager.Instance.MakePurchase(1);
	}
	
	private void OfferCButtonOnClick(System.Object sender, System.EventArgs e)
	{
		AVGetJarManager.Instance.MakePurchase(2);
	}
	
	private void OfferDButtonOnClick(System.Object sender, System.EventArgs e)
	{
		AVGetJarManager.Instance.MakePurchase(3);
	}
	
	private void OfferEButtonOnClick(System.Object sender, System.EventArgs e)
	{
		AVGetJarManager.Instance.MakePurchase(4);
	}
	
	private void OfferFButtonOnClick(System.Object sender, System.EventArgs e)
	{
		AVGetJarManager.Instance.MakePurchase(5);
	}
	
	private void OfferGButtonOnClick(System.Object sender, System.EventArgs e)
	{
		AVGetJarManager.Instance.MakePurchase(6);
	}
	
	private void OfferHButtonOnClick(System.Object sender, System.EventArgs e)
	{
		AVGetJarManager.Instance.MakePurchase(7);
	}
	
	#endregion
}
