using UnityEngine;
using System.Collections;

/// <summary>
/// Missions menu
/// </summary>
public class MenuMissions : IMenu {

	public ButtonEventHandler BackButton = null;
	public ButtonEventHandler AchievementsButton = null;
	public ButtonEventHandler PlayButton = null;
	public GameObject ButtonParentObject = null;
	
	/// <summary>
	/// Whether or not the menu is animating.
	/// </summary>
	private bool m_Animating = false;
	
	// Labels
	public UILabel AchievementsLabel = null;
	public UILabel MissionLabel = null;
	public UILabel TotalMultiplierLabel = null;

	/// <summary>
	/// Start this instance.
	/// </summary>
	private void Start()
	{
		BackButton.GetComponent<ButtonEventHandler>().onTouchUpInside += BackButtonOnClick;
		AchievementsButton.GetComponent<ButtonEventHandler>().onTouchUpInside += AchievementsButtonOnClick;
		PlayButton.GetComponent<ButtonEventHandler>().onTouchUpInside += PlayButtonOnClick;	
	}
	
	/// <summary>
	/// Show this instance.
	/// </summary>
	public override void Show()
	{
		base.Show();
		UpdateAllMissionTabs();
		
		StartCoroutine(AnimatedShow());
	}
	
	private IEnumerator AnimatedShow()
	{
		m_Animating = true;
		// Buttons start 240 below and rise to rest; hide sends them back to the same place.
		ButtonParentObject.transform.localPosition = new Vector3(0, -240, 0);
		AVUtility.TweenPositionEaseInOut(ButtonParentObject, TWEEN_POSITION_TIME, Vector3.zero);
		yield return new WaitForSeconds(TWEEN_POSITION_TIME);
		
		m_Animating = false;
	}
	
	private IEnumerator AnimatedHide(System.Action finishAction)
	{
		m_Animating = true;
		AVUtility.TweenPositionEaseInOut(ButtonParentObject, TWEEN_POSITION_TIME, new Vector3(0, -240, 0));
		// Waits for the mission tabs to animate out before finishAction, so the next screen opens
		// after both.
		yield return StartCoroutine(NMenuManager.Manager.AnimateHideMissionTabs());
		
		//Execute whatever we wanted
		finishAction();
		
		m_Animating = false;
	}
	
	#region Mission Tabs

	public void UpdateAllMissionTabs()
	{
		// Both counts are read fresh on each Show, so they reflect progress made during play.
		AchievementsLabel.text = AchievementData.CompletedAchievements().ToString("N0");
		
		MissionLabel.text = Mission.CurrentMissionIndex.ToString("N0");
		
		// The multiplier is the sum, e.g. 12 achievements and mission 3 give "x15".
		TotalMultiplierLabel.text =
			"x" + (AchievementData.CompletedAchievements() + Mission.CurrentMissionIndex).ToString("N0");		
	}
	
	#endregion
	
	#region Button Callbacks
	
	/// <summary>
	/// Handles when the play button is clicked
	/// </summary>
	/// <param name='sender'>
	/// Sender.
	/// </param>
	/// <param name='e'>
	/// Event args.
	/// </param>
	private void PlayButtonOnClick(System.Object sender, System.EventArgs e)
	{	
		// Both this menu's flag and the shared mission tab flag must be clear, so a tap
		// mid-animation is ignored.
		if(!NMenuManager.Manager.MissionsAnimating && m_Animating == false)
        {
			AudioManager.Manager.PlaySound(AudioManager.Manager.MenuBongoTry);

			StartCoroutine(AnimatedHide(delegate {
				// This menu is popped before play starts, so ending the game does not come back to
				// missions.
				NMenuManager.Manager.PopMenu();
				NMenuManager.Manager.PlayGame();
				Flurry.TrackEvent("PlayGame", "Missions", "Location");
				Flurry.TrackEvent("MissionNav", "Play", "Button");
				}));
			
		}
	}
	
	/// <summary>
	/// Handles when the achievements button is clicked
	/// and the menu will begin to transition.
	/// </summary>
	/// <param name='sender'>
	/// Sender.
	/// </param>
	/// <param name='e'>
	/// Event args.
	/// </param>
	private void AchievementsButtonOnClick(object sender, System.EventArgs e)
	{	
		if(!NMenuManager.Manager.MissionsAnimating && m_Animating == false)
        {
			AudioManager.PlayMenuForward();
	
			StartCoroutine(AnimatedHide(delegate {
				NMenuManager.Manager.DisplayAchievementsMenu();
				Flurry.TrackEvent("MissionNav", "Achievements", "Button");
				}));

		}
	}
	
	/// <summary>
	/// Handles when the back button is clicked
	/// </summary>
	/// <param name='sender'>
	/// Sender.
	/// </param>
	/// <param name='e'>
	/// Event args.
	/// </param>
	private void BackButtonOnClick(object sender, System.EventArgs e)
	{	
		if(!NMenuManager.Manager.MissionsAnimating && m_Animating == false)
        {
			AudioManager.PlayMenuBack();
	
			StartCoroutine(AnimatedHide(delegate {
				NMenuManager.Manager.PopMenu();
				Flurry.TrackEvent("MissionNav", "Back", "Button");
				}));
		}
	}

	/// <summary>
	/// I am called when the android back button is pressed
	/// </summary>
	public override void OnBackButtonPressed()
	{
		BackButtonOnClick(null, null);
	}
	#endregion
}
