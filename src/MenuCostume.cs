using UnityEngine;

/// <summary>
/// Costume screen; the back button returns to the menu under it.
/// </summary>
public class MenuCostume : IMenu
{
}
