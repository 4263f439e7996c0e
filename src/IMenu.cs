using UnityEngine;

/// <summary>
/// Base of every menu: shown and hidden by activating its object, popped by the back button.
/// </summary>
public abstract class IMenu : MonoBehaviour
{
	/// <summary>
	/// Time the menus take to slide in or out.
	/// </summary>
	public const float TWEEN_POSITION_TIME = 0.4f;
	
	public virtual void Show()
	{
		gameObject.SetActive(true);
	}
	
	public virtual void Hide()
	{
		gameObject.SetActive(false);
	}
	
	public bool IsPanelShowing()
	{
		return gameObject.activeInHierarchy;
	}
	
	/// <summary>
	/// I am called when the android back button is pressed.
	/// </summary>
	public virtual void OnBackButtonPressed()
	{
		NMenuManager.Manager.PopMenu();
	}
}
