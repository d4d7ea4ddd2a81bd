/*
 * Holds a MouseLook reference; every method body is empty.
 */
using UnityEngine;

public class FireEnable : MonoBehaviour
{
	public MouseLook Controller;

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void EnableFire()
	{
	}
}
