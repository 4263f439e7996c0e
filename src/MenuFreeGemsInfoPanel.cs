using UnityEngine;
using System.Collections;

/// <summary>
/// Menu for explaining the Free Gems system and gives free ones.
/// </summary>
public class MenuFreeGemsInfoPanel : IMenu
{
	/// <summary>
	/// The animating.
	/// </summary>
	private bool m_Animating = false;
	
	public GameObject ScaleParent = null;
	public ButtonEventHandler ButtonGetFreeGems = null;
	
	private void Start()
	{
		ButtonGetFreeGems.onTouchUpInside += ButtonGetFreeGemsOnClick;
	}
	
	/// <summary>
	/// Buttons the get free gems on click.
	/// </summary>
	/// <param name='sender'>
	/// Sender.
	/// </param>
	/// <param name='e'>
	/// E.
	/// </param>
	private void ButtonGetFreeGemsOnClick(object sender, System.EventArgs e)
	{
		if (m_Animating)
			return;
		
		// The award is once per install: the flag in PlayerPrefs stays 1 after the first claim,
		// and later taps only close the panel.
		if (PlayerPrefs.GetInt("AwardedSaveMe", 0) == 0)
		{
			PlayerPrefs.SetInt("AwardedSaveMe", 1);
			PlayerData.Gems += 5;
			// Copies the new total into GameData so the spend balance matches the saved gems.
			GameData.GemsToSpend = PlayerData.Gems;
			// Saved at once so a quit right after the tap cannot lose the 5 gems while the flag is
			// already set.
			PlayerData.SaveAll();
		}
		AudioManager.PlayMenuBack();
		StartCoroutine(AnimatedHide(delegate {
			NMenuManager.Manager.PopMenu();
		}));
	}
	
	/// <summary>
	/// Show this instance.
	/// </summary>
	public override void Show()
	{
		base.Show();
		
		StartCoroutine(AnimatedShow());
	}
	
	/// <summary>
	/// Animations the show.
	/// </summary>
	/// <returns>
	/// The show.
	/// </returns>
	private IEnumerator AnimatedShow()
	{
		m_Animating = true;
		
		// Grows from quarter size to full size over 0.75 seconds; the wait below matches that time
		// to clear m_Animating.
		ScaleParent.transform.localScale = new Vector3(0.25f, 0.25f, 0.25f);
		TweenScale scaleTween = TweenScale.Begin(ScaleParent, 0.75f, Vector3.one);
		scaleTween.method = UITweener.Method.EaseInOut;
		yield return new WaitForSeconds(0.75f);
		
		m_Animating = false;
	}
	
	/// <summary>
	/// Animations the hide.
	/// </summary>
	/// <returns>
	/// The hide.
	/// </returns>
	/// <param name='finishAction'>
	/// Finish action.
	/// </param>
	private IEnumerator AnimatedHide(System.Action finishAction)
	{
		m_Animating = true;
		// No hide animation; the finish action runs at once and the coroutine ends in the same
		// frame.
		finishAction();
		m_Animating = false;
		yield break;
	}
	
	/// <summary>
	/// Handles when the Back Button is clicked from the NGUI menu.
	/// </summary>
	/// <param name='sender'>
	/// Sender.
	/// </param>
	/// <param name='e'>
	/// Arguments.
	/// </param>
	private void BackButtonOnClick(object sender, System.EventArgs e)
	{
		// The back button claims the gems as well, so closing this panel by this path also awards
		// them the first time.
		ButtonGetFreeGemsOnClick(null, null);
	}
	
	/// <summary>
	/// I am the Android back button pressed handler.
	/// </summary>
	public override void OnBackButtonPressed()
	{
		BackButtonOnClick(null, null);
	}
}
