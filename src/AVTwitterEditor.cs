/*
 * Editor Twitter wrapper that logs login and post requests to the console and always reports being
 * logged out.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class AVTwitterEditor : AVTwitterUnity
{
	public override void Login ()
	{
       Debug.Log ( "Twitter Logging In" );
	}

	public override bool IsLoggedIn ()
	{
		return false;
	}

	public override void PostMessage (string msg)
	{
        Debug.Log ( "Twitter posting message: " + msg );
	}
}
