/*
 * Drives the menu screens through the host's commands and checks what each tap, slide or back
 * leaves behind: the current screen, where animated button groups rest, which promo buttons show,
 * the game state, saved prefs and the analytics lines in the debug log. Most steps use Do, whose
 * frames let hide and show animations finish. Tap sends no frames, so a test can act or look
 * halfway through an animation.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// Local position of the main menu's button group: zero while shown, (0, -240, 0) once a hide
	/// has slid it away.
	/// </summary>
	static Vector3 MainButtons(NMenuManager manager)
	{
		return manager.MainMenu.ButtonsParent.transform.localPosition;
	}

	// a tap with no frames after it
	static void Tap(string path)
	{
		GameObject.Find("Menus/" + path).SendMessage("OnClick");
	}

	/// <summary>
	/// Analytics lines are a prefix, a colon and the event, as in "Flurry: Open", so matching the
	/// ending finds an event whatever the prefix.
	/// </summary>
	static bool Sent(string analyticsEvent)
	{
		return Debug.History.Exists(delegate(string line) { return line.EndsWith(": " + analyticsEvent); });
	}

	static List<string> OptionEvents()
	{
		// Keeps lines holding "Changed " and drops the text before the first ": ", so "Flurry:
		// SoundChanged Sound=0.8" becomes "SoundChanged Sound=0.8". The events stay in log order.
		return Debug.History.Where(line => line.Contains("Changed ")).Select(line => line.Split(": ")[1]).ToList();
	}

	// the promo buttons in the scene's order, 1 for a shown one
	static string Promos(NMenuManager manager)
	{
		return string.Concat(manager.WebBranding.gameObject.GetComponentsInChildren<ButtonEventHandler>().Select(b => b.gameObject.activeSelf ? "1" : "0"));
	}

	static void CompleteAchievements(params int[] numbers)
	{
		foreach (int number in numbers)
		{
			PlayerPrefs.SetInt(AchievementKey(number), 1);
		}
	}

	/// <summary>
	/// Each row gives the button, the screen it opens, the promo pattern expected there and the
	/// events joined by '|'. Play shows only the third promo, and Options hides all of them.
	/// </summary>
	[Theory]
	[InlineData("StoreButton", "StoreMenu", "110", "MainMenuNav Button=Store|OpenStore Location=Main Menu")]
	[InlineData("OptionsButton", "OptionsMenu", "000", "MainMenuNav Button=Options")]
	[InlineData("MoreCoinsButton", "CostumeMenu", "110", "MainMenuNav Button=Costumes|OpenCostumes Location=Main Menu")]
	[InlineData("MissionsButton", "MissionsMenu", "110", "MainMenuNav Button=Missions")]
	[InlineData("DailyTaskButton", "DailyTaskMenu", "110", "MainMenuNav Button=Daily Task")]
	[InlineData("ScreenButton", "PlayMenu", "001", "MainMenuNav Button=Play|PlayGame Location=Main Menu")]
	public void MainMenuButtonHidesTheMenuThenOpensItsScreen(string button, string screen, string promos, string events)
	{
		NMenuManager manager = StartGame();

		Tap("MainMenu/" + button);
		// After 0.3 s the main menu is still hiding. GameObject.Find returns only active objects,
		// so null means the screen is not shown yet. By 0.6 s it is shown.
		Program.RunFrames(0.3f);
		Assert.Null(GameObject.Find("Menus/" + screen));
		Program.RunFrames(0.3f);

		Assert.Same(GameObject.Find("Menus/" + screen).GetComponent<IMenu>(), manager.WebBranding.CurrentMenu);
		Assert.Equal(promos, Promos(manager));
		Assert.Equal(new Vector3(0, -240, 0), MainButtons(manager));
		Assert.Equal(screen == "PlayMenu" ? GameState.Playing : GameState.Menu, GameData.GameState);
		foreach (string sent in events.Split('|'))
		{
			Assert.True(Sent(sent), sent);
		}
	}

	[Fact]
	public void TapWhileTheMainMenuHidesIsIgnored()
	{
		NMenuManager manager = StartGame();

		// Both taps come before any frame, so the second arrives while the main menu hides and is
		// dropped: no Options screen, no event and a single click sound.
		Tap("MainMenu/StoreButton");
		Tap("MainMenu/OptionsButton");
		Do("wait 0");

		Assert.True(manager.StoreMenu.IsPanelShowing());
		Assert.False(manager.OptionsMenu.IsPanelShowing());
		Assert.False(Sent("MainMenuNav Button=Options"));
		Assert.Single(AudioSource.Played);
	}

	[Fact]
	public void LogoRestartsTheWobble()
	{
		NMenuManager manager = StartGame();
		TweenScale wobble = manager.MainMenu.wobbleTween;
		// A target scale other than one lets the tween's end state be told from its start.
		wobble.to = new Vector3(1.2f, 1.2f, 1f);

		Do("tap Menus/MainMenu/LogoButtonHandler");
		Assert.False(wobble.enabled);
		Assert.Equal(wobble.to, wobble.transform.localScale);

		// With no frames after the tap, the restart itself shows: the tween is enabled again and
		// the scale is back at one.
		Tap("MainMenu/LogoButtonHandler");
		Assert.True(wobble.enabled);
		Assert.Equal(Vector3.one, wobble.transform.localScale);
	}

	[Fact]
	public void BackOnAScreenBringsTheMainMenuBackAndItTakesTaps()
	{
		NMenuManager manager = StartGame();
		Do("tap Menus/MainMenu/StoreButton");

		Do("back");

		Assert.False(manager.StoreMenu.IsPanelShowing());
		Assert.Same(manager.MainMenu, manager.WebBranding.CurrentMenu);
		// Back shows all three promos and returns the buttons to zero. The later tap proves the
		// menu takes input again.
		Assert.Equal("111", Promos(manager));
		Assert.Equal(Vector3.zero, MainButtons(manager));
		Do("tap Menus/MainMenu/DailyTaskButton");
		Assert.True(manager.DailyTaskMenu.IsPanelShowing());
	}

	[Fact]
	public void EachPromoButtonOpensItsOwnAddress()
	{
		NMenuManager manager = StartGame();

		int opened = 0;
		foreach (ButtonEventHandler button in manager.WebBranding.gameObject.GetComponentsInChildren<ButtonEventHandler>())
		{
			Do("tap Menus/WebBranding/" + button.gameObject.name);
			// Each tap opens exactly one more address. The distinct count below then shows that no
			// two buttons share one.
			Assert.Equal(++opened, Application.OpenedURLs.Count);
		}
		Assert.Equal(3, Application.OpenedURLs.Distinct().Count());
	}

	[Fact]
	public void BackOnTheMainMenuSavesAndAsksBeforeQuitting()
	{
		NMenuManager manager = StartGame();

		Do("back");
		// The first back saves before asking, which shows as the Coins key appearing.
		Assert.True(PlayerPrefs.HasKey("Coins"));
		Assert.True(AVMsgBox.IsShowingDialog());
		Assert.Equal("Are You Sure?", manager.MessageBox.TitleLabel.text);

		// With prefs cleared, a back while the dialog is up leaves the key absent: it saves
		// nothing more and the dialog stays open.
		PlayerPrefs.DeleteAll();
		Do("back");
		Assert.False(PlayerPrefs.HasKey("Coins"));
		Assert.True(AVMsgBox.IsShowingDialog());

		Do("tap Menus/MessageBox/NoButton");
		Assert.False(AVMsgBox.IsShowingDialog());
		Assert.Equal(Vector3.zero, MainButtons(manager));

		Do("back");
		// Yes hides the main menu and quits only when that hide ends: not at 0.3 s, but by 0.6 s.
		Tap("MessageBox/YesButton");
		Program.RunFrames(0.3f);
		Assert.False(Application.HasQuit);
		Program.RunFrames(0.3f);

		Assert.True(Application.HasQuit);
		Assert.False(manager.MainMenu.IsPanelShowing());
	}

	[Theory]
	[InlineData("tap Menus/PlayMenu/PauseButton")]
	[InlineData("back")]
	public void PauseShowsTheRunsTotals(string command)
	{
		NMenuManager manager = StartGame();
		Do("tap Menus/MainMenu/ScreenButton");
		GameData.ScoreThisRun = 12345;
		GameData.DistanceThisRun = 1234.6f;
		GameData.CoinsCollectedOnRun = 1000;

		Do(command);

		Assert.Equal(GameState.Pause, GameData.GameState);
		Assert.Equal("12,345", manager.PauseMenu.ScoreLabel.text);
		// The distance is rounded to a whole number, so 1234.6 shows as 1,235, grouped like the
		// score.
		Assert.Equal("1,235", manager.PauseMenu.DistanceLabel.text);
		Assert.Equal("1,000", manager.PauseMenu.CoinsLabel.text);
	}

	[Fact]
	public void ResumeWaitsForTheMissionTabsThenCountsDown()
	{
		NMenuManager manager = StartGame();
		UILabel countdown = manager.ResumeCountdownLabel;
		Do("tap Menus/MainMenu/ScreenButton");
		Do("back");
		// Starting the tab hide animation by hand makes the next resume tap arrive while the tabs
		// move. That tap and the back after it must leave the pause screen up and the countdown
		// hidden.
		manager.StartCoroutine(manager.AnimateHideMissionTabs());
		Tap("PauseMenu/ResumeButton");
		Do("back");
		Assert.True(manager.PauseMenu.IsPanelShowing());
		Assert.False(countdown.gameObject.activeSelf);

		// Once the tabs have settled, resume hides the pause screen at once and the countdown
		// starts at 3.
		Tap("PauseMenu/ResumeButton");

		Assert.False(manager.PauseMenu.IsPanelShowing());
		Assert.Equal("3", countdown.text);
		Program.RunFrames(1.5f);
		Assert.Equal("2", countdown.text);
		// The game stays paused for the whole countdown. It becomes Playing only once the label
		// hides, after 3.5 s of frames in all.
		Assert.Equal(GameState.Pause, GameData.GameState);
		Program.RunFrames(1f);
		Assert.Equal("1", countdown.text);
		Program.RunFrames(1f);
		Assert.False(countdown.gameObject.activeSelf);
		Assert.Equal(GameState.Playing, GameData.GameState);
	}

	[Fact]
	public void PauseMainMenuAsksAndYesEndsTheRun()
	{
		NMenuManager manager = StartGame();
		Do("tap Menus/MainMenu/ScreenButton");
		Do("back");

		Do("tap Menus/PauseMenu/MainMenuButton");
		Assert.Equal("Main Menu", manager.MessageBox.TitleLabel.text);
		Do("tap Menus/MessageBox/NoButton");
		Assert.True(manager.PauseMenu.IsPanelShowing());

		Do("tap Menus/PauseMenu/MainMenuButton");
		Do("tap Menus/MessageBox/YesButton");
		Assert.False(manager.PauseMenu.IsPanelShowing());
		Assert.False(manager.PlayMenu.IsPanelShowing());
		Assert.Equal(GameState.Menu, GameData.GameState);
		Assert.True(PlayerPrefs.HasKey("Coins"));
		Assert.True(Sent("PauseEndGame"));
		Assert.Equal(Vector3.zero, MainButtons(manager));
	}

	/// <summary>
	/// Each row is a '|'-separated command list, the screen that must end up current, and an event
	/// that must be logged, or null to check none. The last row shows that back from achievements
	/// returns to missions when missions opened it.
	/// </summary>
	[Theory]
	[InlineData("tap Menus/MainMenu/ScreenButton|back|tap Menus/PauseMenu/AchievementsButton", "AchievementsMenu", null)]
	[InlineData("tap Menus/MainMenu/MissionsButton|tap Menus/MissionsMenu/AchievementsButton", "AchievementsMenu", "MissionNav Button=Achievements")]
	[InlineData("tap Menus/MainMenu/MissionsButton|tap Menus/MissionsMenu/BackButton", "MainMenu", "MissionNav Button=Back")]
	[InlineData("tap Menus/MainMenu/MissionsButton|tap Menus/MissionsMenu/AchievementsButton|back", "MissionsMenu", null)]
	public void PauseAndMissionsButtonsOpenTheirScreen(string commands, string screen, string sent)
	{
		NMenuManager manager = StartGame();

		foreach (string command in commands.Split('|'))
		{
			Do(command);
		}

		Assert.Same(GameObject.Find("Menus/" + screen).GetComponent<IMenu>(), manager.WebBranding.CurrentMenu);
		// The mission tabs count as shown only when active and at the origin. That must hold
		// exactly when the final screen is Missions.
		Assert.Equal(screen == "MissionsMenu", manager.MissionTabs.activeSelf && manager.MissionTabs.transform.localPosition.Equals(Vector3.zero));
		Assert.True(sent == null || Sent(sent));
	}

	[Fact]
	public void MissionsShowProgressAndPlayStartsARun()
	{
		// Three finished achievements show as 3, and the saved mission index shows as 12.
		CompleteAchievements(1, 3, 20);
		PlayerPrefs.SetInt("CurrentMissionIndex", 12);
		NMenuManager manager = StartGame();
		MenuMissions missions = manager.MissionsMenu;

		Do("tap Menus/MainMenu/MissionsButton");
		Assert.Equal("3", missions.AchievementsLabel.text);
		Assert.Equal("12", missions.MissionLabel.text);
		Assert.Equal("x15", missions.TotalMultiplierLabel.text);
		Assert.Equal(Vector3.zero, manager.MissionTabs.transform.localPosition);

		Tap("MissionsMenu/PlayButton");
		// 0.3 s after Play, the missions screen is still animating out and still shown. The wait
		// lets it finish before the run starts.
		Program.RunFrames(0.3f);
		Assert.True(manager.MissionsAnimating);
		Assert.True(missions.IsPanelShowing());
		Do("wait 0");

		Assert.False(manager.MissionsAnimating);
		Assert.False(missions.IsPanelShowing());
		Assert.False(manager.MissionTabs.activeSelf);
		Assert.Equal(new Vector3(0, -240, 0), missions.ButtonParentObject.transform.localPosition);
		Assert.Equal(GameState.Playing, GameData.GameState);
		Assert.Same(manager.PlayMenu, manager.WebBranding.CurrentMenu);
		Assert.True(Sent("PlayGame Location=Missions") && Sent("MissionNav Button=Play"));
	}

	[Fact]
	public void OptionsBackSavesOnlyChangedValues()
	{
		PlayerPrefs.SetFloat("Sensitivity", 0.2f);
		PlayerPrefs.SetFloat("Sound", 0.4f);
		PlayerPrefs.SetFloat("Music", 0.6f);
		NMenuManager manager = StartGame();
		MenuOptions options = manager.OptionsMenu;
		Do("tap Menus/MainMenu/OptionsButton");
		Assert.Equal(0.2f, options.SensitivitySlider.sliderValue);
		Assert.Equal(0.4f, options.SoundSlider.sliderValue);
		Assert.Equal(0.6f, options.MusicSlider.sliderValue);

		// Music is applied to the camera's audio while sliding. The sound option's GameData value
		// keeps its old 0.4 until back.
		Do("slide Menus/OptionsMenu/MusicSlider 0.3");
		Assert.Equal(0.3f, Camera.mainCamera.audio.volume);
		Do("slide Menus/OptionsMenu/SoundSlider 0.8");
		Assert.Equal(0.4f, GameData.OptionSoundVolume);
		Do("tap Menus/OptionsMenu/BackButton");

		Assert.True(manager.MainMenu.IsPanelShowing());
		// Back stores all three values, yet only the two that changed are logged, sound before
		// music. Sensitivity keeps its loaded 0.2.
		Assert.Equal(new[] { 0.2f, 0.8f, 0.3f }, new[] { PlayerData.Sensitivity, PlayerData.Sound, PlayerData.Music });
		Assert.Equal(new[] { 0.8f, 0.3f }, new[] { GameData.OptionSoundVolume, GameData.OptionMusicVolume });
		Assert.Equal(new[] { "SoundChanged Sound=0.8", "MusicChanged Music=0.3" }, OptionEvents());
		Do("tap Menus/MainMenu/OptionsButton");
		Assert.Equal(0.3f, options.MusicSlider.sliderValue);
	}

	[Fact]
	public void OptionsBackWithNoChangeSendsNothingAndLaterDragIsDropped()
	{
		NMenuManager manager = StartGame();
		MenuOptions options = manager.OptionsMenu;
		Do("tap Menus/MainMenu/OptionsButton");

		// The back tap has no frames after it, so the slide lands while options hides and is
		// dropped.
		Tap("OptionsMenu/BackButton");
		Do("slide Menus/OptionsMenu/MusicSlider 0.1");
		Assert.False(options.IsPanelShowing());
		// With no saved prefs the defaults are 0.5, 1 and 1. Nothing changed, so nothing is
		// logged.
		Assert.Equal(new[] { 0.5f, 1f, 1f }, new[] { PlayerData.Sensitivity, PlayerData.Sound, PlayerData.Music });
		Assert.Empty(OptionEvents());

		Do("tap Menus/MainMenu/OptionsButton");
		Assert.Equal(1f, options.MusicSlider.sliderValue);
	}
}
