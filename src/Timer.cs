using UnityEngine;

/// <summary>
/// Mission stopwatch: startTime when the guns are shown, stopTime gives the seconds since then.
/// </summary>
public class Timer : MonoBehaviour
{
	private float startedAt;

	public void startTime()
	{
		startedAt = Time.time;
	}

	public float stopTime()
	{
		return Time.time - startedAt;
	}
}
