/*
 * Editor rating manager that sets the asked mark and logs a line in place of a prompt before
 * calling the base AskToRate.
 */
using UnityEngine;

public class AVRatingsManagerEditor : AVRatingsManager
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
        Debug.Log ( "Asking to rate" );
		base.AskToRate();
	}
}
