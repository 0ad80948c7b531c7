/*
 * When an object named "Coin" enters this trigger, sets "Missed" on three animators, pauses the
 * song and plays the boo sound; two seconds later StopBooing clears the flags and resumes the
 * song.
 */
using UnityEngine;

public class BooControllerOtherThanClubLvl : MonoBehaviour
{
	public GameObject sittingGirl;
	public GameObject standBy1;
	public GameObject standBy2;

	public AudioSource boo;
	public AudioSource song;

	/// <summary>
	/// Blocks re-entry for one second after a hit, so only the first coin contact in that window
	/// starts the boo.
	/// </summary>
	bool found;

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "Coin" && !found)
		{
			sittingGirl.GetComponent<Animator>().SetBool("Missed", true);
			standBy1.GetComponent<Animator>().SetBool("Missed", true);
			standBy2.GetComponent<Animator>().SetBool("Missed", true);

			song.Pause();
			boo.Play();
			Invoke("StopBooing", 2);

			found = true;
			Invoke("FoundSetFalse", 1);
		}
	}

	/// <summary>
	/// Undoes the reaction; UnPause resumes the song where Pause left it.
	/// </summary>
	void StopBooing()
	{
		sittingGirl.GetComponent<Animator>().SetBool("Missed", false);
		standBy1.GetComponent<Animator>().SetBool("Missed", false);
		standBy2.GetComponent<Animator>().SetBool("Missed", false);

		boo.Stop();
		song.UnPause();
    }

	void FoundSetFalse()
	{
		found = false;
	}
}
