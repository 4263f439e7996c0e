/*
 * Plays one-shot menu sounds through this object's AudioSource at GameData.OptionSoundVolume. The
 * static helpers go through Manager, which Awake sets, so they fail until the AudioManager object
 * has woken.
 */
using UnityEngine;

/// <summary>
/// Plays the menu sounds at the player's sound volume.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class AudioManager : MonoBehaviour
{
	public static AudioManager Manager;
	
	public AudioClip MenuForward;
	public AudioClip MenuBack;
	public AudioClip ShopUpgrade;
	public AudioClip MenuBongoTry;
	
	void Awake()
	{
		Manager = this;
	}
	
	public void PlaySound(AudioClip clip)
	{
		audio.PlayOneShot(clip, GameData.OptionSoundVolume);
	}
	
	public static void PlayMenuForward()
	{
		Manager.PlaySound(Manager.MenuForward);
	}
	
	public static void PlayMenuBack()
	{
		Manager.PlaySound(Manager.MenuBack);
	}
	
	public static void PlayShopUpgrade()
	{
		Manager.PlaySound(Manager.ShopUpgrade);
	}
}
