/*
 * Static rating hook called by the iOS manager with the app name; its body is empty.
 */
using UnityEngine;

public class AVRatingsManagerBinding
{	
	public static void AskToRate( string appName )
    {
	}
}
