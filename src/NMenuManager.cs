using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Starts the platform services and the menus, and keeps the stack of menus on screen.
/// </summary>
public class NMenuManager : MonoBehaviour
{
	public static NMenuManager Manager;
	
	/// <summary>
	/// How far to the side a menu or tab slides to leave the screen.
	/// </summary>
	public static float TabXOffscreenOffset = 768.0f;
	
	// menus
	public MenuMain					MainMenu;
	public MenuOptions				OptionsMenu;
	public MenuMissions				MissionsMenu;
	public MenuPause				PauseMenu;
	public MenuPlay					PlayMenu;
	public MenuStore				StoreMenu;
	public MenuCostume				CostumeMenu;
	public MenuDailyTask			DailyTaskMenu;
	public MenuAchievements			AchievementsMenu;
	public MenuMoreCoins			MoreCoinsMenu;
	public MenuGetJar				GetJarMenu;
	public MenuFreeGemsInfoPanel	FreeGemsPanel;
	public MenuDynamicAd			DynamicAdMenu;
	public MenuWebBranding			WebBranding;
	
	public AVMsgBox					MessageBox;
	public GameObject				MissionTabs;
	public UILabel					ResumeCountdownLabel;
	
	/// <summary>
	/// Set for the Android build that goes to the Amazon store.
	/// </summary>
	public bool						AmazonStoreBuild = false;
	
	/// <summary>
	/// True while the mission tabs slide away.
	/// </summary>
	public bool MissionsAnimating { get; private set; }
	
	List<IMenu>						m_MenuStack = new List<IMenu>();
	
	void Awake()
	{
		Manager = this;
		PlayerData.Load();
	}
	
	void Start()
	{
		CreatePlatformServices();
		
		foreach (IMenu menu in new IMenu[] { MainMenu, OptionsMenu, MissionsMenu, PauseMenu, PlayMenu, StoreMenu, CostumeMenu,
			DailyTaskMenu, AchievementsMenu, MoreCoinsMenu, GetJarMenu, FreeGemsPanel, DynamicAdMenu, WebBranding })
		{
			menu.Hide();
		}
		NGUITools.SetActive(MissionTabs, false);
		NGUITools.SetActive(ResumeCountdownLabel.gameObject, false);
		
		PushMenu(MainMenu);
	}
	
	/// <summary>
	/// Creates this platform's ads, ratings, social, GetJar, in-app purchase and analytics services.
	/// </summary>
	void CreatePlatformServices()
	{
		AVFacebookUnity.Instance = new AVFacebookWeb();
		IFlurryUnity.Instance = null;
		
		switch (Application.platform)
		{
		case RuntimePlatform.WindowsEditor:
		case RuntimePlatform.OSXEditor:
			AVAdwhirlManager.Instance = AddService<AVAdwhirlManagerEditor>();
			AVRatingsManager.Instance = AddService<AVRatingsManagerEditor>();
			AVTwitterUnity.Instance = new AVTwitterEditor();
			AVGetJarManager.Instance = new AVGetJarManagerEditor();
			AVInAppUnity.Instance = AddService<AVInAppUnityWeb>();
			break;
		case RuntimePlatform.Android:
			AVAdwhirlManager.Instance = AddService<AVAdwhirlManagerAndroid>();
			AVTwitterUnity.Instance = new AVTwitterUnityAndroid();
			if (AmazonStoreBuild)
			{
				AVRatingsManager.Instance = AddService<AVRatingsManagerAmazon>();
				AVGetJarManager.Instance = new AVGetJarManagerAmazon();
				AVInAppUnity.Instance = AddService<AVInAppUnityAmazon>();
			}
			else
			{
				AVRatingsManager.Instance = AddService<AVRatingsManagerAndroid>();
				AVGetJarManager.Instance = new AVGetJarManagerWeb();
				AVInAppUnity.Instance = AddService<AVInAppUnityWeb>();
			}
			break;
		case RuntimePlatform.IPhonePlayer:
			AVAdwhirlManager.Instance = AddService<AVAdwhirlManagerIOS>();
			AVRatingsManager.Instance = AddService<AVRatingsManagerIOS>();
			AVTwitterUnity.Instance = new AVTwitterUnityIOS();
			AVGetJarManager.Instance = new AVGetJarManagerIOS();
			AVInAppUnity.Instance = AddService<AVInAppUnityWeb>();
			break;
		case RuntimePlatform.OSXPlayer:
			AVAdwhirlManager.Instance = AddService<AVAdwhirlManagerMac>();
			AVRatingsManager.Instance = AddService<AVRatingsManagerMac>();
			AVTwitterUnity.Instance = new AVTwitterUnityWeb();
			AVGetJarManager.Instance = new AVGetJarManagerWeb();
			AVInAppUnity.Instance = AddService<AVInAppUnityWeb>();
			IFlurryUnity.Instance = new FlurryUnityMac();
			break;
		case RuntimePlatform.WindowsWebPlayer:
		case RuntimePlatform.OSXWebPlayer:
			AddService<SendToFlashScript>();
			goto default;
		default:
			AVAdwhirlManager.Instance = AddService<AVAdwhirlManagerWeb>();
			AVRatingsManager.Instance = AddService<AVRatingsManagerWeb>();
			AVTwitterUnity.Instance = new AVTwitterUnityWeb();
			AVGetJarManager.Instance = new AVGetJarManagerWeb();
			AVInAppUnity.Instance = AddService<AVInAppUnityWeb>();
			break;
		}
	}
	
	T AddService<T>() where T : Component
	{
		return new GameObject(typeof(T).Name).AddComponent<T>();
	}
	
	void Update()
	{
		// the android back button arrives as the escape key
		if (Input.GetKeyDown(KeyCode.Escape) && m_MenuStack.Count > 0)
		{
			CurrentMenu.OnBackButtonPressed();
		}
	}
	
	#region Menu Stack
	
	IMenu CurrentMenu
	{
		get { return m_MenuStack.Count > 0 ? m_MenuStack[m_MenuStack.Count - 1] : null; }
	}
	
	/// <summary>
	/// Shows menu on top; the menu under it has already animated itself away.
	/// </summary>
	public void PushMenu(IMenu menu)
	{
		if (CurrentMenu != menu)
		{
			m_MenuStack.Add(menu);
		}
		menu.Show();
		UpdateWebBranding();
	}
	
	/// <summary>
	/// Hides the top menu and shows the one under it; popping the last menu quits the game.
	/// </summary>
	public void PopMenu()
	{
		CurrentMenu.Hide();
		m_MenuStack.RemoveAt(m_MenuStack.Count - 1);
		if (m_MenuStack.Count == 0)
		{
			Application.Quit();
			return;
		}
		if (CurrentMenu == MissionsMenu)
		{
			ShowMissionTabs();
		}
		CurrentMenu.Show();
		UpdateWebBranding();
	}
	
	void UpdateWebBranding()
	{
		WebBranding.CurrentMenu = CurrentMenu;
		WebBranding.Show();
	}
	
	public void DisplayOptionsMenu()
	{
		PushMenu(OptionsMenu);
	}
	
	public void DisplayStoreMenu()
	{
		PushMenu(StoreMenu);
	}
	
	public void DisplayCostumePanel()
	{
		PushMenu(CostumeMenu);
	}
	
	public void DisplayMissionsMenu()
	{
		ShowMissionTabs();
		PushMenu(MissionsMenu);
	}
	
	/// <summary>
	/// Slides the mission tabs in with the missions menu.
	/// </summary>
	void ShowMissionTabs()
	{
		NGUITools.SetActive(MissionTabs, true);
		MissionTabs.transform.localPosition = new Vector3(TabXOffscreenOffset, 0, 0);
		AVUtility.TweenPositionEaseInOut(MissionTabs, IMenu.TWEEN_POSITION_TIME, Vector3.zero);
	}
	
	public void DisplayDailyTaskMenu()
	{
		PushMenu(DailyTaskMenu);
	}
	
	public void DisplayAchievementsMenu()
	{
		PushMenu(AchievementsMenu);
	}
	
	public void DisplayGetJarMenu()
	{
		PushMenu(GetJarMenu);
	}
	
	public void DisplayMoreCoinsMenu()
	{
		PushMenu(MoreCoinsMenu);
	}
	
	public void DisplayFreeGemsPanel()
	{
		PushMenu(FreeGemsPanel);
	}
	
	public void DisplayDynamicAd(AVHouseAd advert)
	{
		DynamicAdMenu.SetAd(advert);
		PushMenu(DynamicAdMenu);
	}
	
	/// <summary>
	/// Slides the mission tabs off screen; MissionsAnimating is true until they are gone.
	/// </summary>
	public IEnumerator AnimateHideMissionTabs()
	{
		MissionsAnimating = true;
		AVUtility.TweenPositionEaseInOut(MissionTabs, IMenu.TWEEN_POSITION_TIME, new Vector3(TabXOffscreenOffset, 0, 0));
		yield return new WaitForSeconds(IMenu.TWEEN_POSITION_TIME);
		
		NGUITools.SetActive(MissionTabs, false);
		MissionsAnimating = false;
	}
	
	#endregion
	
	#region Game
	
	/// <summary>
	/// Starts a run: its totals start from nothing and the in-game screen shows.
	/// </summary>
	public void PlayGame()
	{
		GameData.ScoreThisRun = 0;
		GameData.DistanceThisRun = 0;
		GameData.CoinsCollectedOnRun = 0;
		GameData.GameState = GameState.Playing;
		PushMenu(PlayMenu);
	}
	
	public void EndGame()
	{
		GameData.GameState = GameState.Menu;
		PlayerData.SaveAll();
	}
	
	/// <summary>
	/// Counts 3-2-1 on the countdown label, then play goes on.
	/// </summary>
	public void SetPlayResumeCountdown()
	{
		StartCoroutine(ResumeCountdown());
	}
	
	IEnumerator ResumeCountdown()
	{
		NGUITools.SetActive(ResumeCountdownLabel.gameObject, true);
		for (int count = 3; count > 0; count--)
		{
			ResumeCountdownLabel.text = count.ToString();
			yield return new WaitForSeconds(1.0f);
		}
		NGUITools.SetActive(ResumeCountdownLabel.gameObject, false);
		GameData.GameState = GameState.Playing;
	}
	
	public void UpdateMenuCoinDisplay()
	{
		GetJarMenu.UpdateCoins();
	}
	
	#endregion
}
