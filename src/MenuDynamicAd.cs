using UnityEngine;
using System.Collections;

/// <summary>
/// The Advertisement banner screen.
/// </summary>
public class MenuDynamicAd : IMenu
{
	public GameObject TransformParent = null;
	public ButtonEventHandler CloseAdButton = null;
	public ButtonEventHandler Advert = null;

	private UITexture AdvertTexture = null;
	private AVHouseAd m_CurrentAdvert = null;
	private bool m_Animating = false;
	
	private void Start()
	{
		// Start caches the texture that sits on the scene's own advert object; Show destroys that
		// object before building a fresh one.
		AdvertTexture = Advert.GetComponent<UITexture>();
		CloseAdButton.onTouchUpInside += BackButtonOnClick;
		Advert.onTouchUpInside += AdvertOnClick;
	}
	
	public void SetAd(AVHouseAd advert)
	{
		// Must be set before Show, which reads slotId, image and adURL from this advert with no
		// null check.
		m_CurrentAdvert = advert;
	}
	
	public override void Show()
	{
		base.Show();
		
		// Remove last advertisement if applicable
		if (AdvertTexture != null)
		{
			Destroy(AdvertTexture.gameObject);
			// Unsubscribes from the old handler, whose object is destroyed above; the new handler
			// gets its own subscription below.
			Advert.onTouchUpInside -= AdvertOnClick;
		}
		
		// Create a new advert game object
		GameObject newAd = new GameObject();
		// The new advert is parented under TransformParent so the slide tweens move it with the
		// close button.
		newAd.transform.parent = TransformParent.transform;
		AdvertTexture = newAd.AddComponent<UITexture>();
		newAd.name = "Advert Texture: " + m_CurrentAdvert.slotId;
		newAd.AddComponent<BoxCollider>();
		// Advert is replaced here, so later clicks arrive from this generated handler, not the one
		// wired in Start.
		Advert = newAd.AddComponent<ButtonEventHandler>();
		Advert.onTouchUpInside += AdvertOnClick;
		
		// Set the shader
		if (AdvertTexture.material == null)
		{
			Shader shader = Shader.Find("Unlit/Transparent Colored");
			Material mat = new Material(shader);
			AdvertTexture.material = mat;
		}
		AdvertTexture.transform.localPosition = new Vector3(0, 0, -1);
		
		AdvertTexture.mainTexture = m_CurrentAdvert.image;
		// MakePixelPerfect sets localScale to the image size in pixels, which the close-button
		// placement and slide offsets read.
		AdvertTexture.MakePixelPerfect();
		AdvertTexture.depth = 2;
		
		UIButtonScale scaleBehavior = AdvertTexture.gameObject.AddComponent<UIButtonScale>();
		scaleBehavior.hover = Vector3.one;
		scaleBehavior.pressed = new Vector3(.975f, .975f, .975f);
		scaleBehavior.duration = 0.2f;
		
		float advertWidth = AdvertTexture.transform.localScale.x;
		float advertHeight = AdvertTexture.transform.localScale.y;
		// Puts the close button on the advert's top-right corner; a 300x250 image gives (150,
		// 125), with z -2 in front of the advert at -1.
		CloseAdButton.transform.localPosition = new Vector3(advertWidth / 2, advertHeight / 2 , -2);
		
		Flurry.TrackEvent("HouseAdShow", m_CurrentAdvert.slotId, "Slot", m_CurrentAdvert.adURL, "URL");
		
		StartCoroutine(AnimatedShow());
	}
	
	/// <summary>
	/// Animations the show.
	/// </summary>
	/// <returns>
	/// The show.
	/// </returns>
	private IEnumerator AnimatedShow()
	{
		m_Animating = true;
		// Starts off screen by the tab offset plus the advert width so a wide image is fully
		// hidden before it slides in.
		TransformParent.transform.localPosition = new Vector3(NMenuManager.TabXOffscreenOffset + AdvertTexture.transform.localScale.x, 0, 0);
		AVUtility.TweenPositionEaseInOut(TransformParent, TWEEN_POSITION_TIME, Vector3.zero);
		yield return new WaitForSeconds(TWEEN_POSITION_TIME);
		
		m_Animating = false;
	}
	
	/// <summary>
	/// Animations the hide.
	/// </summary>
	/// <returns>
	/// The hide.
	/// </returns>
	/// <param name='finishAction'>
	/// Finish action.
	/// </param>
	private IEnumerator AnimatedHide(System.Action finishAction)
	{
		m_Animating = true;
		AVUtility.TweenPositionEaseInOut(TransformParent, TWEEN_POSITION_TIME, new Vector3(-NMenuManager.TabXOffscreenOffset - AdvertTexture.transform.localScale.x,0,0));
		yield return new WaitForSeconds(TWEEN_POSITION_TIME);
		
		// Runs only after the tween time has passed, so the pop happens once the advert is off
		// screen.
		finishAction();
		
		m_Animating = false;
	}
	
	private void AdvertOnClick(object sender, System.EventArgs e)
    {
		// The click pops the menu at once with no hide animation and no m_Animating check.
		NMenuManager.Manager.PopMenu();
		Flurry.TrackEvent("HouseAdClick", m_CurrentAdvert.slotId, "Slot", m_CurrentAdvert.adURL, "URL");
		m_CurrentAdvert.AdvertPressed();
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
		// Ignores presses during a slide so a second hide cannot start and pop the menu twice.
		if (m_Animating)
			return;
		
		AudioManager.PlayMenuBack();
		StartCoroutine(AnimatedHide(delegate {
			NMenuManager.Manager.PopMenu();
		}));
	}
	
	/// <summary>
	/// I am the Android back button pressed handler.
	/// </summary>
	public override void OnBackButtonPressed()
	{
		BackButtonOnClick(null, null);
	}
}
