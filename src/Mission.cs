using UnityEngine;

/// <summary>
/// The player's place in the missions, kept in PlayerPrefs.
/// </summary>
public class Mission
{
	public static int CurrentMissionIndex
	{
		get { return PlayerPrefs.GetInt("CurrentMissionIndex", 0); }
	}
}
