using UnityEngine;

/// <summary>
/// The achievements; each completed one is kept in PlayerPrefs under its Game Center identifier.
/// </summary>
public class AchievementData
{
	private const int ACHIEVEMENT_COUNT = 20;
	
	public static int CompletedAchievements()
	{
		int completed = 0;
		for (int i = 1; i <= ACHIEVEMENT_COUNT; i++)
		{
			if (IsCompleted(i))
			{
				completed++;
			}
		}
		return completed;
	}
	
	/// <summary>
	/// Reports each completed achievement to Game Center.
	/// </summary>
	public static void SendAchievementsToGameCenter()
	{
		for (int i = 1; i <= ACHIEVEMENT_COUNT; i++)
		{
			if (IsCompleted(i))
			{
				Social.ReportProgress(AchievementID(i), 100.0, delegate(bool success) { });
			}
		}
	}
	
	static bool IsCompleted(int index)
	{
		return PlayerPrefs.GetInt(AchievementID(index), 0) == 1;
	}
	
	static string AchievementID(int index)
	{
		return AVAndroidInterface.packageID.Replace('/', '.') + "achievement" + index;
	}
}
