// Stand-in for iTween, the tween library: MoveTo moves an object's position to "x" and "y" over "time" seconds after
// "delay", on scaled time, with the named "easetype"; every ease ends exactly on the target.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 from, to;
	object x, y;
	float time, delay, elapsed;
	string easetype;
	bool running, moving;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	// A new MoveTo on the same object replaces the one running.
	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		tween.x = args["x"];
		tween.y = args["y"];
		tween.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
		tween.delay = args.ContainsKey("delay") ? Convert.ToSingle(args["delay"]) : 0f;
		tween.easetype = args["easetype"] as string;
		tween.elapsed = 0f;
		tween.running = true;
		tween.moving = false;
	}

	// Stops the object's tweens where they are.
	public static void Stop(GameObject target)
	{
		iTween tween = target.GetComponent<iTween>();
		if (tween)
			tween.running = false;
	}

	void Update()
	{
		if (!running)
			return;
		elapsed += Time.deltaTime;
		if (elapsed < delay)
			return;
		if (!moving)
		{
			// An axis that is not given keeps its value.
			from = transform.position;
			to = new Vector3(x == null ? from.x : Convert.ToSingle(x), y == null ? from.y : Convert.ToSingle(y), from.z);
			moving = true;
		}
		float t = time > 0f ? Mathf.Clamp01((elapsed - delay) / time) : 1f;
		transform.position = t < 1f ? from + (to - from) * Ease(t) : to;
		running = t < 1f;
	}

	// "spring" rings past the target and settles on it; every other name is linear.
	float Ease(float t)
	{
		if (easetype == "spring")
			return 1f - Mathf.Cos(t * Mathf.PI * 2.5f) * Mathf.Exp(-5f * t);
		return t;
	}
}
