/*
 * Each time the object is enabled, it waits for the delay and then tweens its local position to a
 * target, optionally ping-ponging. When disabled, it can snap back to the position recorded in
 * Awake.
 */
using UnityEngine;
using System.Collections;

public class AnimatedMoveToPosition : MonoBehaviour {

	public Vector3 positionTarget;
	private Vector3 positionOrignal;
	public bool shouldResetOnDisable, shouldLoop;
	public float time = 1;
	public float delay = .1f;
	public bool shouldAnimate=true;
	public iTween.EaseType easetype =iTween.EaseType.linear;

	void Awake(){
		positionOrignal = transform.localPosition;
	}

	void OnEnable(){
		if (shouldAnimate) {
			StartCoroutine (startAfterDelay ());
		} else if (shouldResetOnDisable) {
			transform.localPosition = positionTarget;
		}
	}

	void OnDisable(){
		if (shouldResetOnDisable) {
			transform.localPosition = positionOrignal;
		}
	}
	IEnumerator startAfterDelay(){
		yield return new WaitForSeconds (delay);
		if (!shouldLoop) {
			iTween.MoveTo(gameObject, iTween.Hash("position", positionTarget, "time", time,"islocal",true,"easetype",easetype));
		} else {
			iTween.MoveTo(gameObject, iTween.Hash("position", positionTarget, "time", time,"islocal",true,"easetype",easetype,"looptype",iTween.LoopType.pingPong));
		}
	}
}
