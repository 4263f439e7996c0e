/*
 * Sets the asked mark, passes the app name to AVRatingsManagerBinding.AskToRate, then runs the
 * base AskToRate, so HasRated is true once asked.
 */
using UnityEngine;

public class AVRatingsManagerIOS : AVRatingsManager
{
	protected override void OnStart ()
	{
        base.OnStart();
    }

    public override bool HasRated()
    {
        return (PlayerData.AskedToRate == 1);
    }

    public override void AskToRate()
    {
        PlayerData.AskedToRate = 1;
        AVRatingsManagerBinding.AskToRate( "Angry Gran Run" );
        base.AskToRate();
    }
}
