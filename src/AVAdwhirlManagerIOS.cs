/*
 * Shows and removes the iOS banner through AdWhirlBinding, calling its init once with the
 * publisher ID before the first create or destroy, guarded by m_Initialized. A coroutine started
 * in Start polls the binding every 0.1 seconds for the banner size and caches it. GetAdvertHeight
 * therefore returns the last positive value seen, or 0 until one arrives.
 */
using UnityEngine;
using System.Collections;
using MiniJSON;

public class AVAdwhirlManagerIOS : AVAdwhirlManager
{
    private bool m_Initialized = false;
    private string m_PublisherID = "YOUR_ADWHIRL_PUBLISHER_ID";

	/// <summary>
	/// Keeps its last positive reading; a later zero or negative size does not reset it.
	/// </summary>
	private int m_AdvertHeight = 0;

    public override void ShowAdvertAtBase()
    {
        if (IsAdvertShowing() == false)
        {
            if (m_Initialized == false)
            {
                AdWhirlBinding.init(m_PublisherID);
                m_Initialized = true;
            }

            // The argument picks the position: false here for the base, true in ShowAdvertAtTop.
            AdWhirlBinding.createBanner(false);
            m_ShowingAdvert = true;
        }
    }
	
	void Start()
	{
		StartCoroutine( PeriodicallyGetAdvertHeight() );
	}
	
	IEnumerator PeriodicallyGetAdvertHeight()
	{
		while ( true ) 
		{
			int newHeight = AdWhirlBinding.GetAdSize();
			if ( newHeight > 0 ) 
			{
				m_AdvertHeight = newHeight; 
			}
			
			yield return new WaitForSeconds(0.1f);
		}
	}

    public override void ShowAdvertAtTop()
    {
        if (IsAdvertShowing() == false)
        {
            if (m_Initialized == false)
            {
                AdWhirlBinding.init(m_PublisherID);
                m_Initialized = true;
            }

            AdWhirlBinding.createBanner(true);
            m_ShowingAdvert = true;
        }
    }

    public override void HideAdvert()
    {
        if (IsAdvertShowing() == true)
        {
            if (m_Initialized == false)
            {
                AdWhirlBinding.init(m_PublisherID);
                m_Initialized = true;
            }

            AdWhirlBinding.destroyBanner();
            m_ShowingAdvert = false;
        }
    }

    public override int GetAdvertHeight()
    {
        return m_AdvertHeight;
    }
	
	public override void OnStart()
	{		
	}
}
