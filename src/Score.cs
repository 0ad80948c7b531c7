using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scoreboard. It keeps the total of the baskets and shows it on this object's own Text.
/// </summary>
public class Score : MonoBehaviour {

	int total;

	public void PlusScore (int points) {
		total += points;
		GetComponent<Text> ().text = total.ToString ();
	}
}
