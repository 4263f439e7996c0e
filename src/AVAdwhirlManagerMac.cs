/*
 * Mac banner manager whose show and hide calls do nothing; it reports an advert height of 0.
 */
using UnityEngine;

public class AVAdwhirlManagerMac : AVAdwhirlManager 
{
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

	public override void OnStart()
    {
 	}

}
