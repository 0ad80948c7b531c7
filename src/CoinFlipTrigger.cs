using UnityEngine;

public class CoinFlipTrigger : MonoBehaviour
{
	public GameObject inhandCoin;
	public Animation handFlipAnim;
	public Animation coinFlipAnim;
	public AudioSource coinToss;

	/// <summary>
	/// Runs once each time the tagged coin enters, so both animations and the sound play through.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{

		if (other.CompareTag ("Inhand Coin")) {
			handFlipAnim.Play ();
			coinFlipAnim.Play ();
			coinToss.Play ();
		}



	}


}
