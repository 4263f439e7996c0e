using UnityEngine;

/// <summary>
/// A platform's prompt to rate the game.
/// </summary>
public abstract class AVRatingsManager : MonoBehaviour
{
	public static AVRatingsManager Instance;
	
	void Start()
	{
		OnStart();
	}
	
	protected virtual void OnStart()
	{
	}
	
	public virtual bool HasRated()
	{
		return false;
	}
	
	public virtual void AskToRate()
	{
		PlayerData.SaveAll();
	}
}
