/*
 * Pulses the x and y scale between 1 - limit and 1 + limit at intensity per second, starting from
 * the current x scale and shrinking first; disabling the component resets the scale to 1.
 */
using UnityEngine;

public class ScaleAnimation : MonoBehaviour
{
	private float sc;

	private float offset = -1f;

	public float intensity = 1f;

	public float limit = 1f;

	private void Start()
	{
		sc = base.transform.localScale.x;
	}

	private void Update()
	{
		sc += offset * intensity * Time.deltaTime;
		if (sc > 1f + limit)
		{
			sc = 1f + limit;
			offset = -1f;
		}
		else if (sc < 1f - limit)
		{
			sc = 1f - limit;
			offset = 1f;
		}
		base.transform.localScale = new Vector3(sc, sc, 1f);
	}

	private void OnDisable()
	{
		base.transform.localScale = new Vector3(1f, 1f, 1f);
	}
}
