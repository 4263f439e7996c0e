/// <summary>
/// The state of the game and of the run in progress, shared by the menus.
/// </summary>
public class GameData
{
	public static GameState GameState = GameState.Menu;
	
	public static int ScoreThisRun;
	public static float DistanceThisRun;
	public static int CoinsCollectedOnRun;
	
	// balances and volumes mirrored from PlayerData
	public static int CoinsToSpend;
	public static int GemsToSpend;
	public static float OptionSoundVolume = 1.0f;
	public static float OptionMusicVolume = 1.0f;
}
