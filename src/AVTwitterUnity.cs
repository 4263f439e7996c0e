/// <summary>
/// A platform's Twitter account.
/// </summary>
public abstract class AVTwitterUnity
{
	public static AVTwitterUnity Instance;
	
	public abstract void Login();
	public abstract bool IsLoggedIn();
	public abstract void PostMessage( string msg );
}
