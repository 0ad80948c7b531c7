using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// TeamSelection starts it with the picked crest. TriggerScore asks it for the feedback of each
/// basket, which shows on this object's own Text.
/// </summary>
public class HUD : MonoBehaviour {

	public bool GameStarted;
	public Texture2D escudo;

	public void FeedbackDoble () {
		GetComponent<Text> ().text = "DOBLE +2";
	}

	public void FeedbackTriple () {
		GetComponent<Text> ().text = "TRIPLE +3";
	}
}
