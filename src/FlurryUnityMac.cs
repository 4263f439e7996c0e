/*
 * Mac analytics wrapper whose plain, one-parameter, two-parameter and timed event overrides all
 * have empty bodies, so no event is recorded on this platform.
 */
using UnityEngine;

public class FlurryUnityMac : IFlurryUnity 
{		
	public override void TrackEvent( string eventName )
	{
	}
	
	
	public override void TrackEvent( string eventName, string ValueA, string NameA )
	{
		
	}
	
	public override void TrackEvent( string eventName, string ValueA, string NameA, string ValueB, string NameB )
	{
	}
	
	public override void TrackTimedEvent( string eventName )
	{
	}
	
	public override void TrackEndTimedEvent( string eventName )
	{	
	}
}
