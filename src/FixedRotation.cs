using UnityEngine;

/// <summary>
/// Keeps the game object at the rotation it had when it woke up.
/// </summary>

public class FixedRotation : MonoBehaviour
{
	Quaternion mRot;

	void Awake() { mRot = transform.rotation; }
	void LateUpdate() { transform.rotation = mRot; }
}
