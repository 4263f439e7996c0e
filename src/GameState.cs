/// <summary>
/// What the game is doing.
/// </summary>
public enum GameState
{
	Menu,
	Playing,
	Pause,
	Dead
}
