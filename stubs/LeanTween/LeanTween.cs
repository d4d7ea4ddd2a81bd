// Stands in for the LeanTween tweening library: tweens advance with the frames and call their callbacks when done.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// LeanTween's own enum has many more ease types, such as easeInCubic, easeOutElastic and punch;
/// only these ten exist here.
/// </summary>
public enum LeanTweenType
{
	linear, easeOutQuad, easeInQuad, easeInOutCubic, easeOutSine, easeInOutSine, easeInBack, easeOutBack, easeSpring, easeInOutCirc
}

public class LTDescr
{
	internal GameObject target;
	internal Action<float> apply;   // sets the eased fraction (0..1) on the target
	internal Action begin;                    // captures the start value when the tween starts
	internal float duration, delay, passed;
	internal bool started, pingPong, forward = true;
	internal LeanTweenType ease = LeanTweenType.linear;
	internal Action onComplete;
	public bool useEstimatedTime;

	public LTDescr setEase(LeanTweenType type) { ease = type; return this; }
	public LTDescr setEaseInOutCirc() { ease = LeanTweenType.easeInOutCirc; return this; }
	public LTDescr setLoopPingPong() { pingPong = true; return this; }
	public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }
	public LTDescr setUseEstimatedTime(bool useEstimatedTime) { this.useEstimatedTime = useEstimatedTime; return this; }
	public LTDescr setDelay(float delay) { this.delay = delay; return this; }

	// Advances by dt seconds; true when the tween is over.
	internal bool Step(float dt)
	{
		if (!started)
		{
			delay -= dt;
			if (delay > 0f) return false;
			dt = -delay;
			started = true;
			begin();
		}
		passed += dt;
		float t = duration > 0f ? Mathf.Clamp01(passed / duration) : 1f;
		apply(Eased(forward ? t : 1f - t));
		if (t < 1f) return false;
		if (pingPong)
		{
			passed = 0f;
			forward = !forward;
			return false;
		}
		return true;
	}

	float Eased(float t)
	{
		switch (ease)
		{
		case LeanTweenType.easeOutQuad: return t * (2f - t);
		case LeanTweenType.easeInQuad: return t * t;
		case LeanTweenType.easeInOutCubic: return t < 0.5f ? 4f * t * t * t : 1f - Mathf.Pow(-2f * t + 2f, 3f) / 2f;
		case LeanTweenType.easeOutSine: return Mathf.Sin(t * Mathf.PI / 2f);
		case LeanTweenType.easeInOutSine: return -(Mathf.Cos(Mathf.PI * t) - 1f) / 2f;
		case LeanTweenType.easeInBack: return 2.70158f * t * t * t - 1.70158f * t * t;
		case LeanTweenType.easeOutBack: { float u = t - 1f; return 1f + 2.70158f * u * u * u + 1.70158f * u * u; }
		case LeanTweenType.easeSpring: return t >= 1f ? 1f : 1f - Mathf.Cos(t * Mathf.PI * 4.5f) * Mathf.Pow(1f - t, 2.2f);
		case LeanTweenType.easeInOutCirc:
			return t < 0.5f ? (1f - Mathf.Sqrt(1f - 4f * t * t)) / 2f : (Mathf.Sqrt(1f - Mathf.Pow(-2f * t + 2f, 2f)) + 1f) / 2f;
		default: return t;
		}
	}
}

public static class LeanTween
{
	static readonly List<LTDescr> tweens = new List<LTDescr>();
	static LeanTweenDriver driver;

	// A tween of a value from where it stands when the tween starts (after its delay) to end(start).
	static LTDescr Add(GameObject go, float time, Func<Vector3> get, Action<Vector3> set, Func<Vector3, Vector3> end)
	{
		Vector3 from = Vector3.zero, to = Vector3.zero;
		LTDescr d = new LTDescr { target = go, duration = time };
		d.begin = () => { from = get(); to = end(from); };
		d.apply = t => set(from + (to - from) * t);
		if (driver == null)
		{
			GameObject host = new GameObject("~LeanTween");
			host.hideFlags = HideFlags.HideAndDontSave;
			UnityEngine.Object.DontDestroyOnLoad(host);
			driver = host.AddComponent<LeanTweenDriver>();
		}
		tweens.Add(d);
		return d;
	}

	// One component of a vector: the tween runs on x of a (value, 0, 0) vector.
	static LTDescr Axis(GameObject go, float time, int axis, Func<Vector3> get, Action<Vector3> set, Func<float, float> end)
	{
		return Add(go, time, () => new Vector3(get()[axis], 0f, 0f), v =>
		{
			Vector3 p = get();
			p[axis] = v.x;
			set(p);
		}, from => new Vector3(end(from.x), 0f, 0f));
	}

	// Steps every tween; those done call onComplete, those on destroyed objects are dropped.
	internal static void Update()
	{
		foreach (LTDescr d in tweens.ToArray())
		{
			if (!tweens.Contains(d)) continue;
			if (d.target == null) { tweens.Remove(d); continue; }
			if (d.Step(d.useEstimatedTime ? Time.unscaledDeltaTime : Time.deltaTime))
			{
				tweens.Remove(d);
				if (d.onComplete != null) d.onComplete();
			}
		}
	}

	public static void cancel(GameObject go)
	{
		tweens.RemoveAll(d => d.target == go);
	}

	public static LTDescr move(GameObject go, Vector3 to, float time)
	{
		Transform t = go.transform;
		return Add(go, time, () => t.position, v => t.position = v, from => to);
	}

	// The panel's local position, the same place its iTween "islocal" moves go.
	public static LTDescr move(RectTransform rect, Vector3 to, float time)
	{
		// LeanTween's own RectTransform move tweens anchoredPosition3D, but this stub tweens
		// localPosition, so the panel can end up somewhere else unless its anchors and pivot make
		// the two positions equal.
		return Add(rect.gameObject, time, () => rect.localPosition, v => rect.localPosition = v, from => to);
	}

	public static LTDescr moveX(GameObject go, float to, float time) { return Move(go, time, 0, to, false); }
	public static LTDescr moveY(GameObject go, float to, float time) { return Move(go, time, 1, to, false); }
	public static LTDescr moveLocalX(GameObject go, float to, float time) { return Move(go, time, 0, to, true); }
	public static LTDescr moveLocalY(GameObject go, float to, float time) { return Move(go, time, 1, to, true); }
	public static LTDescr moveLocalZ(GameObject go, float to, float time) { return Move(go, time, 2, to, true); }

	static LTDescr Move(GameObject go, float time, int axis, float to, bool local)
	{
		Transform t = go.transform;
		if (local) return Axis(go, time, axis, () => t.localPosition, v => t.localPosition = v, from => to);
		return Axis(go, time, axis, () => t.position, v => t.position = v, from => to);
	}

	public static LTDescr scale(GameObject go, Vector3 to, float time)
	{
		Transform t = go.transform;
		return Add(go, time, () => t.localScale, v => t.localScale = v, from => to);
	}

	public static LTDescr scaleX(GameObject go, float to, float time) { return Scale(go, time, 0, to); }
	public static LTDescr scaleY(GameObject go, float to, float time) { return Scale(go, time, 1, to); }

	static LTDescr Scale(GameObject go, float time, int axis, float to)
	{
		Transform t = go.transform;
		return Axis(go, time, axis, () => t.localScale, v => t.localScale = v, from => to);
	}

	// Euler angles turn the short way round to the target.
	public static LTDescr rotate(GameObject go, Vector3 to, float time)
	{
		Transform t = go.transform;
		return Add(go, time, () => t.eulerAngles, v => t.eulerAngles = v, from => Nearest(from, to));
	}

	public static LTDescr rotateLocal(GameObject go, Vector3 to, float time)
	{
		Transform t = go.transform;
		return Add(go, time, () => t.localEulerAngles, v => t.localEulerAngles = v, from => Nearest(from, to));
	}

	static Vector3 Nearest(Vector3 from, Vector3 to)
	{
		return from + new Vector3(Mathf.DeltaAngle(from.x, to.x), Mathf.DeltaAngle(from.y, to.y), Mathf.DeltaAngle(from.z, to.z));
	}

	// A single axis turns through the whole difference (rotateY to 1080 spins three times).
	public static LTDescr rotateY(GameObject go, float to, float time) { return Rotate(go, time, 1, to); }
	public static LTDescr rotateZ(GameObject go, float to, float time) { return Rotate(go, time, 2, to); }

	static LTDescr Rotate(GameObject go, float time, int axis, float to)
	{
		Transform t = go.transform;
		return Axis(go, time, axis, () => t.eulerAngles, v => t.eulerAngles = v, from => to);
	}
}

// The hidden object whose Update drives every tween.
class LeanTweenDriver : MonoBehaviour
{
	void Update()
	{
		LeanTween.Update();
	}
}
