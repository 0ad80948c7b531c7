/*
 * Replays the attached AudioSource on each collision, at a volume scaled by impact speed and the
 * saved sound setting.
 */
using UnityEngine;

public class FallingSound : MonoBehaviour
{
	private AudioSource source;
	private Rigidbody body;

	void Start() {
		source = GetComponent<AudioSource>();
		body = GetComponent<Rigidbody>();
	}

	void OnCollisionEnter(Collision col) {
		source.Stop();
		// E.g. speed 6.5 with sound 1 gives volume 0.5.
		source.volume = body.velocity.magnitude / 13f * (PlayerPrefs.GetFloat("sound",1) / 1f);
		source.Play();
	}

}
