// Stand-in for the iTween tween library: ScaleTo moves an object's scale to a target over a time;
// a disabled iTween stops moving its object.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 from;
	Vector3 to;
	float duration;
	float elapsed;
	bool running;

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.from = target.transform.localScale;
		tween.to = (Vector3)args["scale"];
		tween.duration = Convert.ToSingle(args["time"]);
		tween.running = true;
	}

	public static void Stop()
	{
		foreach (iTween tween in Player.Components(typeof(iTween)).ToArray())
		{
			Destroy(tween);
		}
	}

	void Update()
	{
		if (!running)
		{
			return;
		}
		elapsed += Time.deltaTime;
		transform.localScale = Vector3.Lerp(from, to, duration <= 0 ? 1 : elapsed / duration);
		if (elapsed >= duration)
		{
			Destroy(this);
		}
	}
}
