/*
 * Plays a clip once on its AudioSource, which RequireComponent adds along with this component, but
 * only while SoundManager.IsSoundOn() returns true.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SoundController : MonoBehaviour
{
	public enum InGameSound { Portal }

	public static SoundController instance;
	public AudioClip[] clips;

	void Awake() {
		instance = this;
	}

	public void PlaySound(int sound) {
		// An index outside clips throws IndexOutOfRangeException.
		PlaySpecialSound(clips[sound]);
	}

	public void PlaySpecialSound(AudioClip clip) {
		if (SoundManager.IsSoundOn()) {
			GetComponent<AudioSource>().PlayOneShot(clip);
		}
	}
}
