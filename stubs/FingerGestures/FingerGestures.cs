// Stands in for the FingerGestures touch library: the host's drag and tap reach its recognizers here.
using System;
using UnityEngine;

public static class FingerGestures
{
	public enum SwipeDirection { None }

	// A finger dragged by delta this frame: every enabled DragRecognizer on an active object raises OnGesture.
	public static void Drag(Vector2 delta)
	{
		foreach (DragRecognizer recognizer in UnityEngine.Object.FindObjectsOfType<DragRecognizer>())
			if (recognizer.isActiveAndEnabled) recognizer.Raise(new DragGesture { DeltaMove = delta });
	}

	// A finger put down at pos: every enabled FingerDownDetector on an active object raises OnFingerDown.
	public static void Tap(Vector2 pos)
	{
		foreach (FingerDownDetector detector in UnityEngine.Object.FindObjectsOfType<FingerDownDetector>())
			if (detector.isActiveAndEnabled) detector.Raise(new FingerDownEvent { Position = pos });
	}
}

public class DragGesture
{
	public Vector2 DeltaMove;
}

public class FingerDownEvent
{
	public Vector2 Position;
}

public class DragRecognizer : MonoBehaviour
{
	public event Action<DragGesture> OnGesture;

	internal void Raise(DragGesture gesture)
	{
		if (OnGesture != null) OnGesture(gesture);
	}
}

public class FingerDownDetector : MonoBehaviour
{
	public event Action<FingerDownEvent> OnFingerDown;

	internal void Raise(FingerDownEvent ev)
	{
		if (OnFingerDown != null) OnFingerDown(ev);
	}
}
