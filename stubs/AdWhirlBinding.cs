// Stand-in for the iOS AdWhirl plug-in binding (the device's ad banner, not rebuilt): it prints each
// call, and a banner that has been created is 50 pixels high until it is destroyed.
using System.Collections.Generic;
using UnityEngine;

public static class AdWhirlBinding
{
	public static readonly List<string> Calls = new List<string>();
	static int s_BannerHeight;

	public static void init(string publisherId)
	{
		Record("init " + publisherId);
	}

	public static void createBanner(bool onTop)
	{
		Record("createBanner " + onTop);
		s_BannerHeight = 50;
	}

	public static void destroyBanner()
	{
		Record("destroyBanner");
		s_BannerHeight = 0;
	}

	public static int GetAdSize()
	{
		return s_BannerHeight;
	}

	static void Record(string call)
	{
		Calls.Add(call);
		Debug.Log("AdWhirl: " + call);
	}

	internal static void Reset()
	{
		Calls.Clear();
		s_BannerHeight = 0;
	}
}
