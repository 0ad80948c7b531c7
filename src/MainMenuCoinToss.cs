/*
 * Plays tossSound when a collider named lowercase coin enters this trigger.
 */
using UnityEngine;

public class MainMenuCoinToss : MonoBehaviour
{
	public AudioSource tossSound;

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "coin") {
			
			tossSound.Play ();

		}


	}
}
