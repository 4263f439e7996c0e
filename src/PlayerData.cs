/*
 * Holds the player's saved values as static fields. Load reads each one from PlayerPrefs, with a
 * default when the key is missing, and copies coins, gems and volumes into GameData. SaveAll
 * writes every field back under the same key and flushes with PlayerPrefs.Save. NMenuManager calls
 * Load in its Awake. Code that changes a balance here must also update GameData, as
 * onRecieveResult does.
 */
using UnityEngine;

/// <summary>
/// What the player owns and has chosen, kept in PlayerPrefs.
/// </summary>
public class PlayerData
{
	public static int Coins;
	public static int Gems;
	
	/// <summary>
	/// Sensitivity defaults to 0.5, and both volumes default to 1.0, full volume.
	/// </summary>
	public static float Sensitivity;
	public static float Sound;
	public static float Music;
	
	/// <summary>
	/// These flags and counts are ints that read 0 when they were never saved.
	/// </summary>
	public static int AskedToRate;
	public static int FacebookLiked;
	public static int TwitterLiked;
	
	public static int SkinFUnlocked;
	public static int SkinGUnlocked;
	public static int SkinSelected;
	
	// power-ups
	public static int DoubleJump;
	public static int Resurrection;
	public static int Boost;
	public static int SuperBoost;
	
	/// <summary>
	/// Reads the saved values and mirrors the balances and volumes into GameData.
	/// </summary>
	public static void Load()
	{
		Coins = PlayerPrefs.GetInt("Coins", 0);
		Gems = PlayerPrefs.GetInt("Gems", 0);
		Sensitivity = PlayerPrefs.GetFloat("Sensitivity", 0.5f);
		Sound = PlayerPrefs.GetFloat("Sound", 1.0f);
		Music = PlayerPrefs.GetFloat("Music", 1.0f);
		AskedToRate = PlayerPrefs.GetInt("AskedToRate", 0);
		FacebookLiked = PlayerPrefs.GetInt("FacebookLiked", 0);
		TwitterLiked = PlayerPrefs.GetInt("TwitterLiked", 0);
		SkinFUnlocked = PlayerPrefs.GetInt("SkinFUnlocked", 0);
		SkinGUnlocked = PlayerPrefs.GetInt("SkinGUnlocked", 0);
		SkinSelected = PlayerPrefs.GetInt("SkinSelected", 0);
		DoubleJump = PlayerPrefs.GetInt("DoubleJump", 0);
		Resurrection = PlayerPrefs.GetInt("Resurrection", 0);
		Boost = PlayerPrefs.GetInt("Boost", 0);
		SuperBoost = PlayerPrefs.GetInt("SuperBoost", 0);
		
		// SaveAll never reads GameData back, so a change made only to GameData.CoinsToSpend or the
		// option volumes is not saved.
		GameData.CoinsToSpend = Coins;
		GameData.GemsToSpend = Gems;
		GameData.OptionSoundVolume = Sound;
		GameData.OptionMusicVolume = Music;
	}
	
	public static void SaveAll()
	{
		// Each key here must match the one in Load exactly. A mismatch saves under one key and
		// reads the default from another.
		PlayerPrefs.SetInt("Coins", Coins);
		PlayerPrefs.SetInt("Gems", Gems);
		PlayerPrefs.SetFloat("Sensitivity", Sensitivity);
		PlayerPrefs.SetFloat("Sound", Sound);
		PlayerPrefs.SetFloat("Music", Music);
		PlayerPrefs.SetInt("AskedToRate", AskedToRate);
		PlayerPrefs.SetInt("FacebookLiked", FacebookLiked);
		PlayerPrefs.SetInt("TwitterLiked", TwitterLiked);
		PlayerPrefs.SetInt("SkinFUnlocked", SkinFUnlocked);
		PlayerPrefs.SetInt("SkinGUnlocked", SkinGUnlocked);
		PlayerPrefs.SetInt("SkinSelected", SkinSelected);
		PlayerPrefs.SetInt("DoubleJump", DoubleJump);
		PlayerPrefs.SetInt("Resurrection", Resurrection);
		PlayerPrefs.SetInt("Boost", Boost);
		PlayerPrefs.SetInt("SuperBoost", SuperBoost);
		PlayerPrefs.Save();
	}
}
