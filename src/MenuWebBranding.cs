/*
 * Shows up to three link buttons, choosing which are visible from the type of the current menu,
 * and opens a fixed web link when one is pressed. Start wires each button's touch-up event to a
 * handler that calls one of three static openers, which other code can also call without an
 * instance. CurrentMenu must be set before Show runs, since Show reads it once to pick the visible
 * buttons.
 */
using UnityEngine;
using System;

public class MenuWebBranding : IMenu {
    public ButtonEventHandler                IPhoneAdButton;
    public ButtonEventHandler                AndroidAdButton;
    public ButtonEventHandler                PlayBox10Button;
    public IMenu                        CurrentMenu;
	// Use this for initialization
	void Start () {
        // Start runs once, so each handler is added only once; all three button fields must be
        // assigned beforehand or this throws a NullReferenceException.
        this.IPhoneAdButton.onTouchUpInside += OnIPhoneAdPressed;
        this.AndroidAdButton.onTouchUpInside += OnAndroidAdPressed;
        this.PlayBox10Button.onTouchUpInside += OnBox10AdPressed;
	}

    private void OnIPhoneAdPressed(System.Object sender, System.EventArgs e)
    {
        OpenIPhoneLink();
    }

    private void OnAndroidAdPressed(System.Object sender, System.EventArgs e)
    {
        OpenAndroidLink();
    }

    private void OnBox10AdPressed(System.Object sender, System.EventArgs e)
    {
        OpenBox10Link();
    }

    public override void Show(){
        base.Show();

		// The is tests also match a menu deriving from one of these types, in the first branch that
		// fits.
		if(CurrentMenu is MenuMain){
            NGUITools.SetActive(this.IPhoneAdButton.gameObject,true);
            NGUITools.SetActive(this.AndroidAdButton.gameObject,true);
            NGUITools.SetActive(this.PlayBox10Button.gameObject,true);
		} else if(CurrentMenu is MenuStore) {
            NGUITools.SetActive(this.IPhoneAdButton.gameObject,true);
            NGUITools.SetActive(this.AndroidAdButton.gameObject,true);
            NGUITools.SetActive(this.PlayBox10Button.gameObject,false);
        } else if(CurrentMenu is MenuDailyTask) {
            NGUITools.SetActive(this.IPhoneAdButton.gameObject,true);
            NGUITools.SetActive(this.AndroidAdButton.gameObject,true);
            NGUITools.SetActive(this.PlayBox10Button.gameObject,false);
        } else if(CurrentMenu is MenuMissions) {
            NGUITools.SetActive(this.IPhoneAdButton.gameObject,true);
            NGUITools.SetActive(this.AndroidAdButton.gameObject,true);
            NGUITools.SetActive(this.PlayBox10Button.gameObject,false);
        } else if(CurrentMenu is MenuCostume) {
            NGUITools.SetActive(this.IPhoneAdButton.gameObject,true);
            NGUITools.SetActive(this.AndroidAdButton.gameObject,true);
            NGUITools.SetActive(this.PlayBox10Button.gameObject,false);
        } else if(CurrentMenu is MenuDeath) {
            NGUITools.SetActive(this.IPhoneAdButton.gameObject,true);
            NGUITools.SetActive(this.AndroidAdButton.gameObject,true);
            NGUITools.SetActive(this.PlayBox10Button.gameObject,false);
        } else if(CurrentMenu is MenuPlay) {
            NGUITools.SetActive(this.IPhoneAdButton.gameObject,false);
            NGUITools.SetActive(this.AndroidAdButton.gameObject,false);
            NGUITools.SetActive(this.PlayBox10Button.gameObject,true);
        } else {
            NGUITools.SetActive(this.IPhoneAdButton.gameObject,false);
            NGUITools.SetActive(this.AndroidAdButton.gameObject,false);
            NGUITools.SetActive(this.PlayBox10Button.gameObject,false);
        }
    }
    
	public override void Hide(){
	}

    /// <summary>
    /// Static so it can be called without an instance; Application.OpenURL hands the address to the
    /// platform's default handler.
    /// </summary>
    public static void OpenIPhoneLink(){
        Application.OpenURL("http://www.evratro.example/iphone/angrygranrun-free-iphone.html?utm_source=brandedgames&utm_medium=angrygranrungrannywood");
    }

    public static void OpenAndroidLink(){
        Application.OpenURL("http://www.evratro.example/iphone/angrygranrun-free-android.html?utm_source=brandedgames&utm_medium=angrygranrungrannywood");
    }

    public static void OpenBox10Link(){
        Application.OpenURL("http://www.evratro.example/action-adventure-games.html?utm_source=brandedgames&utm_medium=angrygranrungrannywood");
    }
}
