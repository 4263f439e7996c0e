/*
 * Editor version of the banner manager that draws a 90-pixel-high strip at the top or bottom of
 * the screen in OnGUI instead of calling any plugin. It reports 90 as the height to match.
 */
using UnityEngine;


public class AVAdwhirlManagerEditor : AVAdwhirlManager
{		
	private Texture2D m_RedTexture;
	private GUIStyle m_TextStyle;
	private Rect m_DrawRect;
	
	public override void ShowAdvertAtBase()
    {
        m_ShowingAdvert = true;
		// The rectangle is fixed from the screen size at the moment of showing; for example, on a
		// 1024x768 screen the base strip starts at y = 678.
		m_DrawRect = new Rect( 0.0f, Screen.height - 90.0f, Screen.width, 90.0f );
		if ( m_RedTexture == null ) 
		{
			Construct ();	
		}
    }

    public override void ShowAdvertAtTop()
    {
        m_ShowingAdvert = true;
		m_DrawRect = new Rect( 0.0f, 0.0f, Screen.width, 90.0f );	
		if ( m_RedTexture == null ) 
		{
			Construct ();	
		}
    }

    public override void HideAdvert()
    {
        m_ShowingAdvert = false;
    }
	
	void Construct()
    {
		m_RedTexture = new Texture2D( 1, 1 );
		m_RedTexture.SetPixel( 1, 1, Color.red );
		m_RedTexture.Apply();
	}

    void OnGUI()
    {		
		if ( m_ShowingAdvert == true ) 
		{
			GUI.DrawTexture( m_DrawRect, m_RedTexture );	
		}
    }

    public override int GetAdvertHeight()
    {
        return 90;
    }

    public override void OnStart() 
	{
	}
}
