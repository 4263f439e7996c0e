using UnityEngine;

/// <summary>
/// Screen shown when the run ends; the back button returns to the menu under it.
/// </summary>
public class MenuDeath : IMenu
{
}
