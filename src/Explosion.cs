/*
 * A pooled effect that resets to full scale each time it is enabled, shrinks along animationCurve
 * over duration seconds, and then recycles itself to the object pool.
 */
using System.Collections;
using UnityEngine;

public class Explosion : MonoBehaviour
{
	public AnimationCurve animationCurve;

	public float duration;

	private void OnEnable()
	{
		StartCoroutine(Shrink());
	}

	private IEnumerator Shrink()
	{
		base.transform.localScale = Vector3.one;
		float elapsed = 0f;
		while (elapsed < duration)
		{
			// A curve value of 0 gives full scale and 1 gives zero scale; halfway through, a curve
			// value of 0.5 gives scale 0.5.
			float scale = 1f - animationCurve.Evaluate(elapsed / duration);
			base.transform.localScale = new Vector3(scale, scale, scale);
			elapsed += Time.deltaTime;
			yield return 0;
		}
		ObjectPoolExtensions.Recycle(this);
	}
}
