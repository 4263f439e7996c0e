using UnityEngine;
using System.Collections;

/// <summary>
/// Main menu.
/// </summary>
public class MenuMain : IMenu
{
	/// <summary>
	/// Offset from the advert height; not read at present.
	/// </summary>
	private const float ADVERT_HEIGHT_OFFSET = -10;
	
	public ButtonEventHandler DailyTaskButton = null;
	public ButtonEventHandler MissionsButton = null;
	public ButtonEventHandler MoreCoinsButton = null;
	public ButtonEventHandler OptionsButton = null;
	public ButtonEventHandler StoreButton = null;
	public ButtonEventHandler ScreenButton = null;
	public ButtonEventHandler LogoButtonHandler = null;
	public UILabel TapToPlayLabel = null;
	public UILabel VLabel = null;
	public UISprite TitleSprite = null;
	public UISprite StoreAlert = null;
	public UISprite DailyTaskAlert = null;
	public UISprite MissionAlert = null;
	public GameObject ButtonsParent = null;
	public GameObject TitleParentObject = null;
	
	private bool m_Animating = false;
	public TweenScale wobbleTween = null;
	
	private bool movingButtons = false;
	
	#region Code
	private void Start()
	{
		DailyTaskButton.GetComponent<ButtonEventHandler>().onTouchUpInside += DailyTaskButtonOnClick;
		MissionsButton.GetComponent<ButtonEventHandler>().onTouchUpInside += MissionsButtonOnClick;
		MoreCoinsButton.GetComponent<ButtonEventHandler>().onTouchUpInside += MoreCoinsButtonOnClick;
		OptionsButton.GetComponent<ButtonEventHandler>().onTouchUpInside += OptionsButtonOnClick;
		StoreButton.GetComponent<ButtonEventHandler>().onTouchUpInside += StoreButtonOnClick;
		ScreenButton.onTouchUpInside += ScreenOnClick;
		LogoButtonHandler.onTouchUpInside += OnLogoClick;
		
		// Parks the title, buttons and label off screen or hidden so the first Show animates in.
		ResetTransformsForAnimation();
		TapToPlayLabel.text = "CLICK SCREEN TO PLAY!";
	}

	void OnLogoClick(object sender, System.EventArgs e)
	{
		// The tween is enabled and reset before Play so the wobble plays from the start on each
		// tap.
		wobbleTween.enabled =true;
		wobbleTween.Reset();
		wobbleTween.Play(true);
	}

	
	/// <summary>
	/// Handles the Screen Button being clicked.
	/// </summary>
	/// <param name='sender'>
	/// Sender.
	/// </param>
	/// <param name='e'>
	/// Event args.
	/// </param>
	void ScreenOnClick(object sender, System.EventArgs e)
	{
		// Each navigation button checks m_Animating so only one hide and one screen change can run
		// at a time.
		if(!m_Animating)
		{
			StartCoroutine(AnimatedHide(delegate {
				// Runs only after the hide tween time, so the game starts once the menu is off
				// screen.
				NMenuManager.Manager.PlayGame();
				Flurry.TrackEvent("MainMenuNav", "Play", "Button");
				Flurry.TrackEvent("PlayGame", "Main Menu", "Location");
			}));
			AudioManager.Manager.PlaySound(AudioManager.Manager.MenuBongoTry);
		}
	}
	
	/// <summary>
	/// Handles the Store Button being clicked.
	/// </summary>
	/// <param name='sender'>
	/// Sender.
	/// </param>
	/// <param name='e'>
	/// Event args.
	/// </param>
	void StoreButtonOnClick(object sender, System.EventArgs e)
	{
		if(!m_Animating)
		{
			StartCoroutine(AnimatedHide(delegate {
				NMenuManager.Manager.DisplayStoreMenu();
				Flurry.TrackEvent("MainMenuNav", "Store", "Button");
				Flurry.TrackEvent("OpenStore", "Main Menu", "Location");
			}));
			AudioManager.PlayMenuForward();
		}
	}
	
	/// <summary>
	/// Handles the options button being clicked.
	/// </summary>
	/// <param name='sender'>
	/// Sender.
	/// </param>
	/// <param name='e'>
	/// Event args.
	/// </param>
	void OptionsButtonOnClick(object sender, System.EventArgs e)
	{
		if(!m_Animating)
		{
			StartCoroutine(AnimatedHide(delegate {
				NMenuManager.Manager.DisplayOptionsMenu();
				Flurry.TrackEvent("MainMenuNav", "Options", "Button");
			}));
			
			AudioManager.PlayMenuForward();
		}
	}
	
	/// <summary>
	/// Handles the costumes button being clicked.
	/// </summary>
	/// <param name='sender'>
	/// Sender.
	/// </param>
	/// <param name='e'>
	/// Event args.
	/// </param>
	void MoreCoinsButtonOnClick(object sender, System.EventArgs e)
	{
		if(!m_Animating)
		{
			StartCoroutine(AnimatedHide(delegate {
				NMenuManager.Manager.DisplayCostumePanel();
				Flurry.TrackEvent("MainMenuNav", "Costumes", "Button");
			}));
			// This event is sent at tap time, not when the costume panel opens, unlike the other
			// buttons.
			Flurry.TrackEvent("OpenCostumes", "Main Menu", "Location");
			
			AudioManager.PlayMenuForward();
		}
	}
	
	/// <summary>
	/// Handles the missions button being clicked.
	/// </summary>
	/// <param name='sender'>
	/// Sender.
	/// </param>
	/// <param name='e'>
	/// Event args.
	/// </param>
	void MissionsButtonOnClick(object sender, System.EventArgs e)
	{
		if(!m_Animating)
		{
			StartCoroutine(AnimatedHide(delegate {
				NMenuManager.Manager.DisplayMissionsMenu();
				Flurry.TrackEvent("MainMenuNav", "Missions", "Button");
			}));

			AudioManager.PlayMenuForward();
		}
	}
	
	/// <summary>
	/// Handles the daily task button being clicked.
	/// </summary>
	/// <param name='sender'>
	/// Sender.
	/// </param>
	/// <param name='e'>
	/// Event args.
	/// </param>
	void DailyTaskButtonOnClick(object sender, System.EventArgs e)
	{
		if(!m_Animating)
		{
			StartCoroutine(AnimatedHide(delegate {
				NMenuManager.Manager.DisplayDailyTaskMenu();
				Flurry.TrackEvent("MainMenuNav", "Daily Task", "Button");
			}));
			AudioManager.PlayMenuForward();
		}
	}
	
	/// <summary>
	/// Shows the menu.
	/// </summary>
	public override void Show()
	{
		base.Show();
		StartCoroutine(AnimatedShow());
		
		// Sends achievements each time the main menu shows.
		AchievementData.SendAchievementsToGameCenter();
		
		// The store alert is hidden on every Show.
		NGUITools.SetActive(StoreAlert.gameObject, false);
	}

	/// <summary>
	/// Hides the menu.
	/// </summary>
	public override void Hide()
	{
		base.Hide();
	}

	/// <summary>
	/// Animations the move for the bottom buttons
	/// </summary>
	/// <returns>
	/// The move.
	/// </returns>
	/// <param name='pos'>
	/// Position where buttons are headed.
	/// </param>
	private IEnumerator MoveBottomButtons(Vector3 pos)
	{
		// A call while a move is running does nothing; the new position is dropped, not queued.
		if(movingButtons == false)
		{
			movingButtons = true;
			
			AVUtility.TweenPositionEaseInOut(ButtonsParent, TWEEN_POSITION_TIME, pos);
			yield return new WaitForSeconds(TWEEN_POSITION_TIME);
			
			movingButtons = false;
		}
	}

	/// <summary>
	/// Animations the show.
	/// </summary>
	/// <returns>
	/// The show.
	/// </returns>
	private IEnumerator AnimatedShow()
	{	
		//Reset all transforms to where we want them if we're showing this menu again
		ResetTransformsForAnimation();
		
		//Show our TapToPlay
		TweenAlpha.Begin(TapToPlayLabel.gameObject, TWEEN_POSITION_TIME, 1.0f);

		//Move the title down
		AVUtility.TweenPositionEaseInOut(TitleParentObject, TWEEN_POSITION_TIME, new Vector3(0, 0 - (230 + 20), 0));
		
		//Raises the bottom buttons
		AVUtility.TweenPositionEaseInOut(ButtonsParent, TWEEN_POSITION_TIME, Vector3.zero);
		
		yield break;
	}

	/// <summary>
	/// Animates the buttons leaving.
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

		//Hide our TapToPlay
		TweenAlpha.Begin(TapToPlayLabel.gameObject, TWEEN_POSITION_TIME, 0.0f);		
		
		//Animate the title to the OFF SCREEN position
		AVUtility.TweenPositionEaseInOut(TitleParentObject, TWEEN_POSITION_TIME, new Vector3(0, 142, 0));
		
		//Drop all of our bottom buttons off screen
		AVUtility.TweenPositionEaseInOut(ButtonsParent, TWEEN_POSITION_TIME, new Vector3(0, -240, 0));
		
		//Wait for our animation to end
		yield return new WaitForSeconds(TWEEN_POSITION_TIME);

		//Execute whatever we wanted
		finishAction();
		
		// Cleared after finishAction, so taps stay blocked until the next menu has been asked for.
		m_Animating = false;
	}
	
	private void ResetTransformsForAnimation()
	{
		TapToPlayLabel.alpha = 0;
		TitleParentObject.transform.localPosition = new Vector3(0, 142, 0);
		ButtonsParent.transform.localPosition = new Vector3(0, -240, 0);
	}
	
	/// <summary>
	/// I am the Android back button pressed handler.
	/// </summary>
	public override void OnBackButtonPressed()
	{
		// Don't continue with the game if dialog is up
		if(AVMsgBox.IsShowingDialog() == false)
		{
			// Saves before asking, so progress is kept whatever the answer is.
			PlayerData.SaveAll();
			
			// Leave the menu on yes
			AVMsgBox.Show("Are You Sure?", "Gran still needs you to help her!" + System.Environment.NewLine + "Are you sure you want to quit?", 
				AVMsgBoxType.YES_NO, delegate(AVMsgBoxResponse response)
			{
				// The answer may come back mid-animation; the check stops a hide starting during
				// another one.
				if(response == AVMsgBoxResponse.YES && m_Animating ==false)
				{				
					StartCoroutine(AnimatedHide(delegate {				
						NMenuManager.Manager.PopMenu();					
					}));
					
					AudioManager.PlayMenuBack();					
				}
			});

		}
	}
	
	#endregion
}
