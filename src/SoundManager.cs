using UnityEngine;

/// <summary>
/// Sits on the main camera. PlaySound plays the clip of that index at that volume through this
/// object's AudioSource.
/// </summary>
public class SoundManager : MonoBehaviour {

	public AudioClip[] sounds;

	public void PlaySound (int sound, float volume) {
		GetComponent<AudioSource> ().PlayOneShot (sounds [sound], volume);
	}
}
