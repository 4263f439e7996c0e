/*
 * Runs the pause menu shown during a run. On show it sets the game state to Pause and fills labels
 * with the run's score, distance and coins. Resume pops the menu and starts the resume countdown.
 * Main menu asks for confirmation, then pops two menus, kills the player and ends the game. The
 * GamePlayer is looked up once in Start and reused later.
 */
using UnityEngine;

public class MenuPause : IMenu
{
	// menu buttons
	public ButtonEventHandler 		ResumeButton;
	public ButtonEventHandler 		MainMenuButton;
	public ButtonEventHandler		AchievementsButton;
	
	public UILabel 					ScoreLabel;
	public UILabel					DistanceLabel;
	public UILabel					CoinsLabel;
	
	// player object
	GamePlayer						m_PlayerObject;
	
	
	// startup
	void Start()
	{
		ResumeButton.GetComponent<ButtonEventHandler>().onTouchUpInside += BackButtonOnClick;
		MainMenuButton.GetComponent<ButtonEventHandler>().onTouchUpInside += MainMenuButtonOnClick;
		
		AchievementsButton.onTouchUpInside += OnAchButtonPress;
		
		//objects
		m_PlayerObject = FindObjectOfType(typeof(GamePlayer)) as GamePlayer;	
	}
	
	void OnAchButtonPress(object sender,System.EventArgs e)
	{
		NMenuManager.Manager.DisplayAchievementsMenu();
	}
	
	// show menu
	public override void Show()
	{
		base.Show();
		
		GameData.GameState = GameState.Pause;
		
		// The "N0" format adds group separators and drops decimals, e.g. 12345 shows as "12,345"
		// under an English culture.
		ScoreLabel.text = GameData.ScoreThisRun.ToString("N0");
		DistanceLabel.text = GameData.DistanceThisRun.ToString("N0");
		CoinsLabel.text = GameData.CoinsCollectedOnRun.ToString("N0");
	
		Flurry.TrackEvent("PauseScreenShow");		
	}
	
	// -- BUTTON HANDLERS
	
	// main menu button on click
	void MainMenuButtonOnClick(object sender, System.EventArgs e)
	{
		// are we sure we want to go back to the menu?
		AVMsgBox.Show("Main Menu","Are you sure you want to go back to the menu?",AVMsgBoxType.YES_NO, delegate(AVMsgBoxResponse response) {
			
			if( response == AVMsgBoxResponse.YES )
			{
				// Two pops remove this menu and the one beneath it before the game is ended.
				NMenuManager.Manager.PopMenu();
				NMenuManager.Manager.PopMenu();
				
				m_PlayerObject.KillPlayer(true);
				NMenuManager.Manager.EndGame();
				
				Flurry.TrackEvent("PauseEndGame");		
			}
			
		});
	}	
	
	// back button on click
	void BackButtonOnClick(object sender, System.EventArgs e)
	{
		// Resume is ignored while the manager reports missions animating, so the countdown can't
		// start mid-animation.
		if( NMenuManager.Manager.MissionsAnimating == false )
		{
			NMenuManager.Manager.PopMenu();
			NMenuManager.Manager.SetPlayResumeCountdown();
			
			AudioManager.PlayMenuForward();
		}
	}

	// on back button pressed
	public override void OnBackButtonPressed()
	{
		BackButtonOnClick( null, null );	
	}	
}
