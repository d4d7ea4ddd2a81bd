/*
 * Flies an intro helicopter. LateUpdate orbits it around origin until the angle passes 320, then
 * tweens it once toward the player. HeliReached lifts it, Jump waits and drops the camera, and
 * onComplete enables the player, starts level movement and destroys the helicopter.
 */
using UnityEngine;
using System.Collections;

public class MoveHeli : MonoBehaviour {

	public GameObject player;
	public GameObject level;
	public GameObject cam;

	/// <summary>
	/// The orbit starts here and ends at 320, which is 130 degrees, or 650 frames at 0.2 per frame.
	/// </summary>
	float angle = 190f;
	float rad;
	float rotationAngle;
	float angleStep;
	float mpX;
	float mpZ;
	public GameObject origin;
	/// <summary>
	/// Ensures the approach tween is started only once after the orbit ends.
	/// </summary>
	bool onceDone;

	// Use this for initialization
	void Start () {
		angleStep = 0.2f;
		onceDone = false;
	}
	
	void HeliReached() {
		LeanTween.moveLocalY(gameObject, 20f, 0.3f);
		StartCoroutine("Jump");
	}

	IEnumerator Jump(){
		yield return new WaitForSeconds (1.5f);
		LeanTween.moveLocalY (cam, -15f, 3.5f).setOnComplete (onComplete).setEase (LeanTweenType.easeOutBack);
	}

	void onComplete() {
		player.gameObject.SetActive (true);
		level.gameObject.GetComponent<LevelSwitchHandler>().startMovement ();
		Destroy (gameObject);
	}

	void LateUpdate() {
		if (angle < 320f) {
			rad = angle*Mathf.Deg2Rad;
			mpX = origin.transform.position.x + 65f * Mathf.Cos (rad);
			mpZ = origin.transform.position.z + 65f * Mathf.Sin (rad);
			Vector3 targetPos = new Vector3 (mpX, 25f, mpZ);          
			gameObject.transform.position = targetPos;
			angle += angleStep;
			// Yaw follows the radius from origin. For example, at angle 270 the offset is about
			// (0, -65), so Atan2 gives -90 and the yaw becomes 90.
			rotationAngle = Mathf.Atan2 (transform.position.z - origin.transform.position.z, transform.position.x - origin.transform.position.x) * Mathf.Rad2Deg;
			transform.localEulerAngles = new Vector3 (0f, 0f - rotationAngle, 0f);
		}
	    else {
			if (!onceDone) {
				// The target is 5 units short of the player on x, at height 20, reached in 3 s.
				LeanTween.move (gameObject, new Vector3 (player.gameObject.transform.position.x - 5f, 20f, player.gameObject.transform.position.z), 3f).setOnComplete (HeliReached);
				onceDone = true;
			}
		}
	}
}
