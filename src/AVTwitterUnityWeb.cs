/*
 * Web Twitter wrapper with empty login and post methods; IsLoggedIn always returns false.
 */
using UnityEngine;
using MiniJSON;

public class AVTwitterUnityWeb : AVTwitterUnity
{
	public override void Login()
	{
	}
	
	public override bool IsLoggedIn()
	{
		return false;
	}
	
	public override void PostMessage( string msg )
	{
	}
}
