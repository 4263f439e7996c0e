using UnityEngine;

/// <summary>
/// Daily task screen; the back button returns to the menu under it.
/// </summary>
public class MenuDailyTask : IMenu
{
}
