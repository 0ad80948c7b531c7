using UnityEngine;

/// <summary>
/// Trigger of the two-point zone. doble holds while the object tagged Player is inside, as it is at
/// the start, and triple once that object has left it.
/// </summary>
public class Limitation : MonoBehaviour {

	public bool doble = true;
	public bool triple;

	void OnTriggerEnter (Collider c) {
		if (c.CompareTag ("Player")) {
			doble = true;
			triple = false;
		}
	}

	void OnTriggerExit (Collider c) {
		if (c.CompareTag ("Player")) {
			doble = false;
			triple = true;
		}
	}
}
