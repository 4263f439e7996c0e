using System;
using UnityEngine;
using Xunit;

// the engine stand-in's state is static
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene, no saved prefs, prices not yet known and a Wednesday.
/// </summary>
public abstract class GameTest
{
	protected GameTest()
	{
		SceneStandIn.Reset();
		SaleManager.Clock = delegate { return new DateTime(2026, 12, 9, 12, 0, 0); };
		foreach (AVInAppID id in AVInAppUnity.PurchaseList)
		{
			id.Price = string.Empty;
		}
		GameData.GameState = GameState.Menu;
	}

	/// <summary>
	/// Builds the scene as the host does and runs its first 1.5 s.
	/// </summary>
	protected static NMenuManager StartGame(string platform = "Editor")
	{
		NMenuManager manager = Program.BuildScene(platform);
		Program.RunFrames(1.5f);
		return manager;
	}

	/// <summary>
	/// The PlayerPrefs key and Game Center id of an achievement, built from the app's package.
	/// </summary>
	protected static string AchievementKey(int number)
	{
		return AVAndroidInterface.packageID.Replace('/', '.') + "achievement" + number;
	}

	/// <summary>
	/// A host command: tap, slide, back, wait or ad, followed by 1.5 s of frames.
	/// </summary>
	protected static void Do(string command)
	{
		Program.Execute(command);
	}
}
