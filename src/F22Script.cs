using UnityEngine;

public class F22Script : MonoBehaviour
{
	/// <summary>
	/// Points passed to iTween; their order defines the path.
	/// </summary>
	public Transform[] WayPoints;

	private void Start()
	{
		while (true)
		{
			iTween.PutOnPath(base.gameObject, WayPoints, 1f);
		}
	}

	private void Update()
	{
	}
}
