/*
 * Web version of the Facebook wrapper in which every action does nothing, IsLoggedIn is always
 * false and GetUserID returns an empty string. Callers therefore see a logged-out user with no ID.
 */
using UnityEngine;
using MiniJSON;	
	
public class AVFacebookWeb : AVFacebookUnity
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
	public override void CovertPost( string msg ) 
	{
	}
	
	public override void UpdateScoreAPIScore( int score )
	{
	}
	
	public override void RetrieveFriendScores()
	{
	}
	
	public override void Like()
	{
	}
	
	public override string GetUserID()
	{
		return string.Empty;
	}
	
	public override void RequestMissionSetActivity( int missionSet )
	{	
	}
		
	public override void AddAchievementToBatch( string achievementName )
	{
	}
		
	public override void SendAchievementBatch()
	{
	}
}
