/*
 * iOS Twitter wrapper whose login and post do nothing while IsLoggedIn always returns true.
 */
using UnityEngine;
using MiniJSON;

public class AVTwitterUnityIOS : AVTwitterUnity
{
	public override void Login()
	{
	}
	
	public override bool IsLoggedIn()
	{
		return true;
	}
	
	public override void PostMessage( string msg )
	{
	}
}
