using UnityEngine;

public class playBounceAnim : MonoBehaviour
{
	GameObject parent;
	Animation anim;
	bool found;
	// Use this for initialization
	void Start ()
	{
		// Requires a grandparent object that holds the Animation.
		parent = transform.parent.parent.gameObject;
		anim = parent.GetComponent<Animation>();
	}

	void OnTriggerEnter(Collider col)
	{
		// Invoke finds PlayBounce by its name string, so renaming it breaks this.
		Invoke("PlayBounce",0.08f);
	}

	void PlayBounce()
	{
		if(!found)
		{
			anim.Stop();
			anim.Play();
			found = true;
			Invoke("FoundFalse",0.3f);
		}
		
	}

	void FoundFalse()
	{
		found = false;
	}
}
