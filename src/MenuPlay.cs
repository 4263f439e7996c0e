using UnityEngine;

/// <summary>
/// The in-game screen; the pause button and the back button open the pause menu.
/// </summary>
public class MenuPlay : IMenu
{
	public ButtonEventHandler PauseButton;
	
	void Start()
	{
		PauseButton.onTouchUpInside += PauseButtonOnClick;
	}
	
	void PauseButtonOnClick(object sender, System.EventArgs e)
	{
		NMenuManager.Manager.PushMenu(NMenuManager.Manager.PauseMenu);
	}
	
	public override void OnBackButtonPressed()
	{
		PauseButtonOnClick(null, null);
	}
}
