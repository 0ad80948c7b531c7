/*
 * Reacts to an object named "Coin" entering the trigger: three animators get "Missed", the song
 * pauses and the boo plays, and StopBooing undoes all of it two seconds later.
 */
using UnityEngine;

public class BooTriggerControl : MonoBehaviour
{
	public GameObject sittingGirl;
	public GameObject singer;
	public GameObject singer1;

	public AudioSource boo;
	public AudioSource song;

	bool found;

	/// <summary>
	/// Every entry runs this block, and each one schedules its own StopBooing call.
	/// </summary>
	private void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.name == "Coin")
		{
			sittingGirl.GetComponent<Animator>().SetBool ("Missed", true);
			singer.GetComponent<Animator>().SetBool("Missed", true);
			singer1.GetComponent<Animator>().SetBool("Missed", true);

			song.Pause();
			boo.Play();
			Invoke("StopBooing", 2);

			found = true;
			Invoke("FoundFalse", 1);
		}
	}

	/// <summary>
	/// Clears "Missed" and resumes the song from its paused point.
	/// </summary>
	void StopBooing()
	{
		sittingGirl.GetComponent<Animator>().SetBool("Missed", false);
		singer.GetComponent<Animator>().SetBool("Missed", false);
		singer1.GetComponent<Animator>().SetBool("Missed", false);

		boo.Stop();
		song.UnPause();
	}

	void FoundFalse()
	{
		found = false;
	}
}
