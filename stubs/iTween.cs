// Stand-in for the iTween tweening plugin: a small working replacement for ScaleTo and MoveTo.
// A tween is a component on its target; it waits "delay", then moves the given axes of localScale,
// localPosition ("islocal" true) or position to their end values over "time", in scaled time.
// Easing is not modelled: the path is linear and the end value exact. A new tween of the same
// kind on the same object replaces the running one.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeOutSine, easeInCirc }

	string kind;
	bool isLocal;
	float delay, time, elapsed;
	bool begun;
	Vector3 from, to;
	float?[] axes;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		foreach (iTween running in target.GetComponents<iTween>())
			if (running.kind == kind) Destroy(running);
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.isLocal = args["islocal"] is bool b && b;
		tween.delay = Number(args, "delay") ?? 0f;
		tween.time = Number(args, "time") ?? 1f;
		tween.axes = new[] { Number(args, "x"), Number(args, "y"), Number(args, "z") };
	}

	static float? Number(Hashtable args, string key)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : (float?)null;
	}

	Vector3 Current
	{
		get { return kind == "scale" ? transform.localScale : isLocal ? transform.localPosition : transform.position; }
		set
		{
			if (kind == "scale") transform.localScale = value;
			else if (isLocal) transform.localPosition = value;
			else transform.position = value;
		}
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!begun)
		{
			begun = true;
			from = Current;
			to = new Vector3(axes[0] ?? from.x, axes[1] ?? from.y, axes[2] ?? from.z);
		}
		float t = time <= 0 ? 1f : (elapsed - delay) / time;
		Current = t >= 1f ? to : Vector3.Lerp(from, to, t);
		if (t >= 1f) Destroy(this);
	}
}
