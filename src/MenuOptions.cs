/*
 * Runs the options screen, where three sliders (sensitivity, sound, music) are loaded from
 * PlayerData. Show reloads the sliders and slides the panels in from the right, a staggered
 * coroutine. The back button, or the device back key, writes any changed values to PlayerData and
 * GameData and logs each change. It then slides the panels out and pops the menu when done.
 * m_Animating links the coroutines and the back handler so a close can't start while panels are
 * moving. Only the music slider sends live events, so music volume can be previewed while
 * dragging.
 */
using UnityEngine;
using System.Collections;

public class MenuOptions : IMenu
{
	// menu objects
	public ButtonEventHandler	BackButton;

	public UISlider				SensitivitySlider;
	public UISlider				SoundSlider;
	public UISlider				MusicSlider;
	
	public GameObject			SensParent;
	public GameObject			SoundParent;
	public GameObject			MusicParent;
	public GameObject			ButtonParentObject;
	
	bool						m_Animating	= false;
	float						TabXOffscreenOffset	= 768.0f;
	
	// startup
	void Start ()
	{
		BackButton.GetComponent<ButtonEventHandler>().onTouchUpInside += BackButtonOnClick;

		// Sensitivity and sound get no event receiver, so their values only take effect when the
		// back button saves them.
		SensitivitySlider.sliderValue = PlayerData.Sensitivity;
		SensitivitySlider.eventReceiver = null;
		SensitivitySlider.functionName = string.Empty;
		
		SoundSlider.sliderValue = PlayerData.Sound;
		SoundSlider.eventReceiver = null;
		SoundSlider.functionName = string.Empty;
		
		MusicSlider.sliderValue = PlayerData.Music;
		// Routing the music slider to OnMusicSliderChanged lets the camera's audio volume follow
		// the slider as it moves.
		MusicSlider.eventReceiver = gameObject;
		MusicSlider.functionName = "OnMusicSliderChanged";
		
		Camera.mainCamera.audio.volume = MusicSlider.sliderValue;
		TabXOffscreenOffset = Mathf.Max(TabXOffscreenOffset,Screen.width);
	}
	
	// show
	public override void Show()
	{
		// Reloading from PlayerData on every show keeps the sliders matching the stored values.
		SensitivitySlider.sliderValue = PlayerData.Sensitivity;
		SoundSlider.sliderValue = PlayerData.Sound;
		MusicSlider.sliderValue = PlayerData.Music;		
		
		base.Show();
		
		StartCoroutine( AnimatedShow() );
	}
		
	// animated show
	IEnumerator AnimatedShow()
	{
		// Stays true until every tween has had TWEEN_POSITION_TIME to finish, which blocks
		// BackButtonOnClick from starting a hide midway.
		m_Animating	= true;
		
		// Panels are first placed at their hidden positions so each show starts from the same
		// layout.
		ButtonParentObject.transform.localPosition = new Vector3(0.0f,-240.0f,0.0f);
			
		SensParent.transform.localPosition = new Vector3(NMenuManager.TabXOffscreenOffset,-300.0f,0.0f);
		SoundParent.transform.localPosition = new Vector3(NMenuManager.TabXOffscreenOffset,-500.0f,0.0f);
		MusicParent.transform.localPosition = new Vector3(NMenuManager.TabXOffscreenOffset,-700.0f,0.0f);
					
		AVUtility.TweenPositionEaseInOut(SensParent,TWEEN_POSITION_TIME,new Vector3(0.0f,-300.0f,0.0f));

		// A 0.04 s gap between panels gives a cascade: sensitivity, then sound, then music
		// together with the buttons.
		yield return new WaitForSeconds(0.040f);
		
		AVUtility.TweenPositionEaseInOut(SoundParent,TWEEN_POSITION_TIME,new Vector3(0.0f,-500.0f,0.0f));
	
		yield return new WaitForSeconds(0.040f);
		
		AVUtility.TweenPositionEaseInOut(MusicParent,TWEEN_POSITION_TIME,new Vector3(0.0f,-700.0f,0.0f));
						
		AVUtility.TweenPositionEaseInOut(ButtonParentObject,TWEEN_POSITION_TIME,Vector3.zero);
			
		yield return new WaitForSeconds(TWEEN_POSITION_TIME);

		m_Animating	= false;
	}
	
	// animated hide
	IEnumerator AnimatedHide( System.Action finishAction )
	{
		m_Animating	= true;
		
		AVUtility.TweenPositionEaseInOut(SensParent,TWEEN_POSITION_TIME,new Vector3(NMenuManager.TabXOffscreenOffset,-300.0f,0.0f));
		
		yield return new WaitForSeconds(0.040f);
		
		AVUtility.TweenPositionEaseInOut(SoundParent,TWEEN_POSITION_TIME,new Vector3(NMenuManager.TabXOffscreenOffset,-500.0f,0.0f));
	
		yield return new WaitForSeconds(0.040f);
		
		AVUtility.TweenPositionEaseInOut(MusicParent,TWEEN_POSITION_TIME,new Vector3(NMenuManager.TabXOffscreenOffset,-700.0f,0.0f));		
						
		AVUtility.TweenPositionEaseInOut(ButtonParentObject,TWEEN_POSITION_TIME,new Vector3(0.0f,-240.0f,0.0f));
			
		yield return new WaitForSeconds(TWEEN_POSITION_TIME);

		// The finish action runs before m_Animating clears, after the last tween's full duration.
		finishAction();
		
		m_Animating	= false;
	}
		
	// -- BUTTON HANDLERS
	 
	// back button on click
	void BackButtonOnClick(object sender, System.EventArgs e)
	{
		// Saving happens even while animating, but the menu only closes when no animation is
		// running.
		if (PlayerData.Sensitivity != SensitivitySlider.sliderValue)
		{
			PlayerData.Sensitivity = SensitivitySlider.sliderValue;
				
			// The logged value is rounded to one decimal, e.g. 0.7349 becomes "0.7".
			Flurry.TrackEvent("LeanChanged",System.Math.Round(SensitivitySlider.sliderValue,1).ToString(),"Lean");
		}
		
		if (PlayerData.Sound != SoundSlider.sliderValue)
		{
			PlayerData.Sound = SoundSlider.sliderValue;
			GameData.OptionSoundVolume = SoundSlider.sliderValue;
				
			Flurry.TrackEvent("SoundChanged",System.Math.Round(SoundSlider.sliderValue,1).ToString(),"Sound");
		}
		
		if (PlayerData.Music != MusicSlider.sliderValue)
		{
			PlayerData.Music = MusicSlider.sliderValue;
			GameData.OptionMusicVolume = MusicSlider.sliderValue;
				
			Flurry.TrackEvent("MusicChanged",System.Math.Round(MusicSlider.sliderValue,1).ToString(),"Music");
		}
		
		if( !m_Animating )
		{
			AudioManager.PlayMenuBack();
			StartCoroutine( AnimatedHide( delegate() {
				NMenuManager.Manager.PopMenu();
			}));
		}
	}

	// on back button pressed
	public override void OnBackButtonPressed()
	{
		// Null sender and args are fine because the handler reads neither.
		BackButtonOnClick( null, null );	
	}		
	
	public void OnMusicSliderChanged( object val )
	{
        // The value is cast straight to float, so the slider must send a boxed float.
        Camera.mainCamera.audio.volume = (float)val;
	}
}
