/*
 * Starts the disco ball and floor light animations and alternates two spotlights without end:
 * green for 2–3 s, then purple for 1–2 s. Each handler schedules the other through Invoke.
 */
using UnityEngine;

public class LightingManagement : MonoBehaviour
{
	public Animation discoBall;
	public GameObject spotLghtgreen;
	public GameObject spotLghtPurple;
	public Animation flooright;
	// Use this for initialization
	void Start () {
		discoBall.Play ();
		flooright.Play ();
		GreenLight ();

	}
	public void GreenLight()
	{
		spotLghtgreen.SetActive (true);
		spotLghtPurple.SetActive (false);

		Invoke("PurpleLight",Random.Range(2f,3f));


	}

	public void PurpleLight()
	{
		spotLghtgreen.SetActive (false);
		spotLghtPurple.SetActive (true);
		Invoke("GreenLight",Random.Range(1f,2f));

	}

}
