/*
 * Spins the object about its own up axis at -50 degrees per second.
 */
using UnityEngine;

public class Rotate : MonoBehaviour
{
	private void Start()
	{
	}

	private void FixedUpdate()
	{
		base.transform.localRotation *= Quaternion.AngleAxis(-50f * Time.deltaTime, Vector3.up);
	}
}
