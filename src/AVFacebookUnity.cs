/// <summary>
/// A platform's Facebook account.
/// </summary>
public abstract class AVFacebookUnity
{
	/// <summary>
	/// NMenuManager.CreatePlatformServices sets this to an AVFacebookWeb on every platform, before
	/// its switch assigns the other services.
	/// </summary>
	public static AVFacebookUnity Instance;
	
	public abstract void Login();
	public abstract bool IsLoggedIn();
	public abstract void PostMessage( string msg );
	public abstract void CovertPost( string msg );
	public abstract void UpdateScoreAPIScore( int score );
	public abstract void RetrieveFriendScores();
	public abstract void Like();
	public abstract string GetUserID();
	public abstract void RequestMissionSetActivity( int missionSet );
	public abstract void AddAchievementToBatch( string achievementName );
	public abstract void SendAchievementBatch();
}
