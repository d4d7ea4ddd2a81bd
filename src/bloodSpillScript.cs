using UnityEngine;
using System.Collections;

/// <summary>
/// Blood pool spreading under a dead soldier at the given body part.
/// </summary>
public class bloodSpillScript : MonoBehaviour
{
	public GameObject bloodPool;
	public float maxScale = 1f;

	public void spillBlood(Transform at, float time)
	{
		bloodPool.transform.position = new Vector3(at.position.x, transform.position.y, at.position.z);
		bloodPool.transform.localScale = Vector3.zero;
		bloodPool.SetActive(true);
		StartCoroutine(spread(time));
	}

	IEnumerator spread(float time)
	{
		float t = 0;
		while (t < time)
		{
			t += Time.deltaTime;
			bloodPool.transform.localScale = Vector3.one * maxScale * Mathf.Clamp01(t / time);
			yield return null;
		}
	}
}
