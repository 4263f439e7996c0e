using UnityEngine;

/// <summary>
/// Achievements screen; the back button returns to the menu under it.
/// </summary>
public class MenuAchievements : IMenu
{
}
