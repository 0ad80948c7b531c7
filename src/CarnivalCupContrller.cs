/*
 * When the coin lands in this cup, turns off this cup's trigger, turns on the next cup's pointer
 * and trigger, and moves the goal trigger there; two seconds later the water particles follow.
 */
using UnityEngine;

public class CarnivalCupContrller : MonoBehaviour
{
	public GameObject goalTirggerdeflt;
	public GameObject nextCupHandpointer;
	public GameObject nextCupTrigger;
	public GameObject selfTrigger;
	public ParticleSystem waterParticle;

	private void Awake()
	{
		nextCupHandpointer.GetComponent<Animation>().Play();
	}

	private void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.name == "Coin")
		{
			selfTrigger.SetActive(false);
			nextCupHandpointer.SetActive(true);
			nextCupTrigger.SetActive(true);
			goalTirggerdeflt.transform.position = nextCupTrigger.transform.position;
			// The delay keeps the particles on the current cup for two seconds after the hit.
			Invoke("ChangeParticleLoc", 2);
		}
	}

	void ChangeParticleLoc()
	{
		waterParticle.transform.position = nextCupTrigger.transform.position;
    }
}
