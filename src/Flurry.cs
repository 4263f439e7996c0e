/*
 * Each call writes a Debug.Log line and then passes the same arguments to IFlurryUnity.Instance
 * when it is set. NMenuManager sets that instance only for the Mac player, so on other platforms
 * events are only logged.
 */
using UnityEngine;

/// <summary>
/// Analytics events: each is logged and handed to the platform's Flurry plug-in where there is one.
/// </summary>
public class Flurry
{
	public static void TrackEvent( string eventName )
	{
		Debug.Log( "Flurry: " + eventName );
		if ( IFlurryUnity.Instance != null )
		{
			IFlurryUnity.Instance.TrackEvent( eventName );
		}
	}
	
	public static void TrackEvent( string eventName, string ValueA, string NameA )
	{
		// The value comes before its name. TrackEvent("Store", "Gold", "Item") logs "Flurry: Store
		// Item=Gold".
		Debug.Log( "Flurry: " + eventName + " " + NameA + "=" + ValueA );
		if ( IFlurryUnity.Instance != null )
		{
			IFlurryUnity.Instance.TrackEvent( eventName, ValueA, NameA );
		}
	}
	
	public static void TrackEvent( string eventName, string ValueA, string NameA, string ValueB, string NameB )
	{
		Debug.Log( "Flurry: " + eventName + " " + NameA + "=" + ValueA + " " + NameB + "=" + ValueB );
		if ( IFlurryUnity.Instance != null )
		{
			IFlurryUnity.Instance.TrackEvent( eventName, ValueA, NameA, ValueB, NameB );
		}
	}
	
	public static void TrackTimedEvent( string eventName )
	{
		Debug.Log( "Flurry: start " + eventName );
		if ( IFlurryUnity.Instance != null )
		{
			IFlurryUnity.Instance.TrackTimedEvent( eventName );
		}
	}
	
	public static void TrackEndTimedEvent( string eventName )
	{
		Debug.Log( "Flurry: end " + eventName );
		if ( IFlurryUnity.Instance != null )
		{
			IFlurryUnity.Instance.TrackEndTimedEvent( eventName );
		}
	}
}
