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
		// Invoke finds zxc by its name string, so renaming it breaks this.
		Invoke("zxc",0.08f);
	}

	void zxc()
	{
		if(!found)
		{
			anim.Stop();
			anim.Play();
			found = true;
			Invoke("abc",0.3f);
		}
		
	}

	void abc()
	{
		found = false;
	}
}
