/*
 * Drives the Android banner through the static AVAndroidInterface.AdWhirl calls. The inherited
 * m_ShowingAdvert flag means a show while a banner is up, or a hide while none is, sends nothing
 * to the plugin.
 */
using UnityEngine;


public class AVAdwhirlManagerAndroid : AVAdwhirlManager
{   
	void Start()
	{
		
	}
	public override void OnStart()
	{
		AVAndroidInterface.AdWhirl.SetKey("YOUR_ADWHIRL_KEY");
	}

    public override void ShowAdvertAtBase()
    {
        if (IsAdvertShowing() == false)
        {               
            // A new advert is loaded before it is placed, and the flag is set only after both
            // calls return.
            AVAndroidInterface.AdWhirl.LoadNewAdvert();
            AVAndroidInterface.AdWhirl.MoveAdvertToScreenBottom();
            m_ShowingAdvert = true;
        }
    }  

	public override void ShowAdvertAtTop()
    {
        if (IsAdvertShowing() == false)
        {
            AVAndroidInterface.AdWhirl.LoadNewAdvert();
            AVAndroidInterface.AdWhirl.MoveAdvertToScreenTop();
            m_ShowingAdvert = true;
        }
    }

    public override void HideAdvert()
    {
        if (IsAdvertShowing() == true)
        {			                      
            AVAndroidInterface.AdWhirl.HideAdvert();
            m_ShowingAdvert = false;
        }
    }

    public override int GetAdvertHeight()
    {
        return AVAndroidInterface.AdWhirl.GetAdHeight();
    }
}
