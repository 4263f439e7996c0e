/// <summary>
/// A platform's Flurry analytics plug-in.
/// </summary>
public abstract class IFlurryUnity
{
	/// <summary>
	/// Null unless NMenuManager.CreatePlatformServices assigns one, which it does only for the Mac
	/// player. Flurry checks for null before each call.
	/// </summary>
	public static IFlurryUnity Instance;
	
	public abstract void TrackEvent( string eventName );
	public abstract void TrackEvent( string eventName, string ValueA, string NameA );
	public abstract void TrackEvent( string eventName, string ValueA, string NameA, string ValueB, string NameB );
	public abstract void TrackTimedEvent( string eventName );
	public abstract void TrackEndTimedEvent( string eventName );
}
