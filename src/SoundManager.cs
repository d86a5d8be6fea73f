/*
 * Keeps the sound-effect on/off setting in PlayerPrefs; a missing key counts as on, and toggling
 * writes the opposite of the current value.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public static string SOUND_EFFECT_TOGGLE = "sound_effect_toogle";

	public static bool IsSoundOn()
	{
		int toggleSoundSetting = PlayerPrefs.GetInt( SOUND_EFFECT_TOGGLE, 1 );
		return (toggleSoundSetting == 1);
	}
	
	public static void ToggleSound()
	{
		if (IsSoundOn())
		{
			PlayerPrefs.SetInt( SOUND_EFFECT_TOGGLE, 0 );
		}
		else
		{
			PlayerPrefs.SetInt( SOUND_EFFECT_TOGGLE, 1 );
		}
	}
}
