using UnityEngine;

/// <summary>
/// A platform's advert banner.
/// </summary>
public abstract class AVAdwhirlManager : MonoBehaviour
{
	public static AVAdwhirlManager Instance;
	
	protected bool m_ShowingAdvert = false;
	
	// the Android and iOS banners declare their own Start
	void Awake()
	{
		OnStart();
	}
	
	public bool IsAdvertShowing()
	{
		return m_ShowingAdvert;
	}
	
	public abstract void ShowAdvertAtBase();
	public abstract void ShowAdvertAtTop();
	public abstract void HideAdvert();
	public abstract int GetAdvertHeight();
	public abstract void OnStart();
}
