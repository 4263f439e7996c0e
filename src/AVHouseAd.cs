using UnityEngine;

/// <summary>
/// A house advert that the ad server hands the game: its slot, its image and the page it opens.
/// </summary>
public class AVHouseAd
{
	public string slotId;
	public Texture2D image;
	public string adURL;
	
	public void AdvertPressed()
	{
		Application.OpenURL( adURL );
	}
}
