/*
 * Android Twitter wrapper that passes login, login-state and post calls straight to
 * AVAndroidInterface.Twitter.
 */
using UnityEngine;

public class AVTwitterUnityAndroid : AVTwitterUnity
{
	public override void Login()
	{
		AVAndroidInterface.Twitter.Login();
	}
	
	public override bool IsLoggedIn()
	{
		return AVAndroidInterface.Twitter.IsLoggedIn();
	}
	
	public override void PostMessage( string msg )
	{
		AVAndroidInterface.Twitter.PostMessage ( msg );
	}
}
