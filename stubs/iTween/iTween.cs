// Stand-in for iTween: moves or scales an object to a target over that many seconds of scaled
// time, frame by frame, as a component of the object that removes itself when done.
using System;
using UnityEngine;

public class iTween : MonoBehaviour
{
	bool scale;
	Vector3 from, to;
	float time, elapsed;

	public static void ScaleTo(GameObject target, Vector3 scale, float time) => Add(target, true, scale, time);

	public static void MoveTo(GameObject target, Vector3 position, float time) => Add(target, false, position, time);

	static void Add(GameObject target, bool scale, Vector3 to, float time)
	{
		var tween = target.AddComponent<iTween>();
		tween.scale = scale;
		tween.from = scale ? target.transform.localScale : target.transform.position;
		tween.to = to;
		tween.time = time;
	}

	void Update()
	{
		elapsed = Math.Min(elapsed + Time.deltaTime, time);
		var now = from + (to - from) * (elapsed / time);
		if (scale)
			transform.localScale = now;
		else
			transform.position = now;
		if (elapsed < time)
			return;
		Debug.Log(gameObject.name + (scale ? " scaled to " : " moved to ") + to);
		Destroy(this);
	}
}
