/*
 * Web banner manager with empty show, hide and start methods, always reporting an advert height of
 * 0.
 */
using UnityEngine;

public class AVAdwhirlManagerWeb : AVAdwhirlManager 
{    
	public override void OnStart()
    {
 	}
	
	public override void ShowAdvertAtBase()
    {
	}

	public override void ShowAdvertAtTop()
    {
	}

	public override void HideAdvert()
    {
	}

	public override int GetAdvertHeight()
    {
		return 0;
    }
}
