using UnityEngine;

public class CoinFlipTrigger : MonoBehaviour
{
	public GameObject inhandCoin;
	public Animation handFlipAnim;
	public Animation coinFlipAnim;
	public AudioSource coinToss;

	/// <summary>
	/// Runs every physics step while the tagged coin stays inside, calling Play on both animations
	/// and the sound each time.
	/// </summary>
	void OnTriggerStay(Collider other)
	{

		if (other.CompareTag ("Inhand Coin")) {
			handFlipAnim.Play ();
			coinFlipAnim.Play ();
			coinToss.Play ();
		}



	}


}
