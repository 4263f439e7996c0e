/*
 * Sets the asked mark, opens the rating prompt through the Android bridge, then runs the base
 * AskToRate, so HasRated is true after the first ask.
 */
using UnityEngine;

public class AVRatingsManagerAndroid : AVRatingsManager
{
	protected override void OnStart ()
	{
		base.OnStart ();
	}
	
	public override bool HasRated()
	{
		return ( PlayerData.AskedToRate == 1 );
	}
	
	public override void AskToRate()
	{
		PlayerData.AskedToRate = 1;
        AVAndroidInterface.RateGame( "Angry Gran Run", "com.torriro.angrygranrun" );
		base.AskToRate();
	}
}
