using UnityEngine;

/// <summary>
/// Store screen; opens the more coins and the free gems screens.
/// </summary>
public class MenuStore : IMenu
{
	public ButtonEventHandler MoreCoinsButton;
	public ButtonEventHandler FreeGemsButton;
	
	void Start()
	{
		MoreCoinsButton.onTouchUpInside += MoreCoinsButtonOnClick;
		FreeGemsButton.onTouchUpInside += FreeGemsButtonOnClick;
	}
	
	void MoreCoinsButtonOnClick(object sender, System.EventArgs e)
	{
		NMenuManager.Manager.DisplayMoreCoinsMenu();
	}
	
	void FreeGemsButtonOnClick(object sender, System.EventArgs e)
	{
		NMenuManager.Manager.DisplayFreeGemsPanel();
	}
}
