/*
 * Plays the object's own AudioSource whenever a collider named Coin enters its trigger; Start
 * replaces any source assigned in the Inspector.
 */
using UnityEngine;

public class GlassHitSound : MonoBehaviour
{

	public AudioSource coinGlassSound;


	// Use this for initialization
	void Start () {
		coinGlassSound = gameObject.GetComponent<AudioSource> ();

	}




	void OnTriggerEnter(Collider other){

		if (other.gameObject.name == "Coin") {

		
	
			coinGlassSound.Play ();

		}


	}
}
