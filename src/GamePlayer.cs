using UnityEngine;

/// <summary>
/// The runner in the scene.
/// </summary>
public class GamePlayer : MonoBehaviour
{
	/// <summary>
	/// Ends the run; quitting it from the pause menu passes true.
	/// </summary>
	public void KillPlayer(bool quit)
	{
		GameData.GameState = GameState.Dead;
	}
}
