// Stands in for the iTween tweening library: each tween is a component on the moved object, advanced with the frames.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear }
	public enum LoopType { pingPong }

	bool scaling, local, pingPong, begun, stopped;
	Vector3 from, to;
	float time, delay, passed;
	string onStart, onComplete;
	GameObject onStartTarget, onCompleteTarget;

	// Keys and values in turn: Hash("position", p, "time", 1f) gives { position: p, time: 1 }.
	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = Launch(target, false, (Vector3)args["position"], Convert.ToSingle(args["time"] ?? 1f));
		tween.local = args["islocal"] is bool && (bool)args["islocal"];
		tween.delay = Convert.ToSingle(args["delay"] ?? 0f);
		tween.pingPong = args["looptype"] is LoopType && (LoopType)args["looptype"] == LoopType.pingPong;
		tween.onStart = args["onstart"] as string;
		tween.onStartTarget = args["onstarttarget"] as GameObject ?? target;
		tween.onComplete = args["oncomplete"] as string;
		tween.onCompleteTarget = args["oncompletetarget"] as GameObject ?? target;
	}

	public static void ScaleTo(GameObject target, Vector3 scale, float time)
	{
		Launch(target, true, scale, time);
	}

	// A new move (or scale) replaces the one the object is already doing.
	static iTween Launch(GameObject target, bool scaling, Vector3 to, float time)
	{
		foreach (iTween old in target.GetComponents<iTween>())
			if (old.scaling == scaling) old.Halt();
		iTween tween = target.AddComponent<iTween>();
		tween.scaling = scaling;
		tween.to = to;
		tween.time = time;
		return tween;
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
			tween.Halt();
	}

	void Halt()
	{
		if (stopped) return;
		stopped = true;
		Destroy(this);
	}

	Vector3 Value
	{
		get { return scaling ? transform.localScale : local ? transform.localPosition : transform.position; }
		set { if (scaling) transform.localScale = value; else if (local) transform.localPosition = value; else transform.position = value; }
	}

	void Update()
	{
		if (stopped) return;
		float dt = Time.deltaTime;
		if (!begun)
		{
			delay -= dt;
			if (delay > 0f) return;
			dt = -delay;
			begun = true;
			from = Value;
			if (!string.IsNullOrEmpty(onStart)) onStartTarget.SendMessage(onStart, SendMessageOptions.DontRequireReceiver);
		}
		passed += dt;
		float t = time > 0f ? Mathf.Clamp01(passed / time) : 1f;
		// The move is always a straight lerp: the easetype key is never read, while iTween's
		// default ease is easeOutExpo.
		Value = Vector3.Lerp(from, to, t);
		if (t < 1f) return;
		if (pingPong)
		{
			passed = 0f;
			Vector3 back = from;
			from = to;
			to = back;
			return;
		}
		Halt();
		if (!string.IsNullOrEmpty(onComplete)) onCompleteTarget.SendMessage(onComplete, SendMessageOptions.DontRequireReceiver);
	}

	// Places the object at a fraction (0..1) of the smooth curve through the nodes.
	public static void PutOnPath(GameObject target, Transform[] path, float percent)
	{
		int n = path.Length;
		if (n == 1) { target.transform.position = path[0].position; return; }
		float u = Mathf.Clamp01(percent) * (n - 1);
		int i = Mathf.Min((int)u, n - 2);
		u -= i;
		Vector3 p0 = path[Mathf.Max(i - 1, 0)].position, p1 = path[i].position, p2 = path[i + 1].position, p3 = path[Mathf.Min(i + 2, n - 1)].position;
		target.transform.position = 0.5f * (2f * p1 + (p2 - p0) * u + (2f * p0 - 5f * p1 + 4f * p2 - p3) * u * u + (3f * p1 - p0 - 3f * p2 + p3) * u * u * u);
	}
}
