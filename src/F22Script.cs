/*
 * Every frame, the object is placed at the end point (percent 1) of the path through WayPoints.
 */
using UnityEngine;
using System.Collections;

public class F22Script : MonoBehaviour
{
	public Transform[] WayPoints;

	private IEnumerator Start()
	{
		while (true)
		{
			iTween.PutOnPath(base.gameObject, WayPoints, 1f);
			yield return null;
		}
	}

	private void Update()
	{
	}
}
