/*
 * Rotates the object about its up axis at spinSpeed degrees per second. The three methods set that
 * rate to 4, -4 or 0.
 */
using UnityEngine;

[AddComponentMenu("2D Toolkit/Demo/tk2dDemoButtonController")]
public class tk2dDemoButtonController : MonoBehaviour {
	float spinSpeed = 0;

	void Update() {
		transform.Rotate(Vector3.up, spinSpeed * Time.deltaTime);
	}

	void SpinLeft() {
		spinSpeed = 4.0f;
	}

	void SpinRight() {
		spinSpeed = -4.0f;
	}

	void StopSpinning() {
		spinSpeed = 0.0f;
	}
}
