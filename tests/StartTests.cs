/*
 * Checks the first screen after start-up, and that Options opens only after the main menu's hide
 * animation, with both button groups left in their slid positions.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void GameStartsOnTheMainMenu()
	{
		NMenuManager manager = StartGame();

		Assert.True(manager.MainMenu.IsPanelShowing());
		Assert.Equal("CLICK SCREEN TO PLAY!", manager.MainMenu.TapToPlayLabel.text);
		Assert.Equal(1f, manager.MainMenu.TapToPlayLabel.alpha);
		Assert.False(manager.OptionsMenu.IsPanelShowing());
		Assert.False(AVMsgBox.IsShowingDialog());
		Assert.Same(manager.MainMenu, manager.WebBranding.CurrentMenu);
	}

	[Fact]
	public void OptionsButtonOpensOptionsAfterTheHideAnimation()
	{
		NMenuManager manager = StartGame();

		Program.Execute("tap Menus/MainMenu/OptionsButton");

		Assert.True(manager.OptionsMenu.IsPanelShowing());
		Assert.Equal(new Vector3(0, -240, 0), manager.MainMenu.ButtonsParent.transform.localPosition);
		// The options sensitivity group rests at (0, -300, 0) once shown.
		Assert.Equal(new Vector3(0, -300, 0), manager.OptionsMenu.SensParent.transform.localPosition);
	}
}
