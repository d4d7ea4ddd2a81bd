/*
 * Moves this object to one of several stored local positions, index 0 for in and 1 for out, either
 * at once or after a delay. Moves without a delay use LeanTween on the RectTransform, or iTween
 * with a callback when the object must be hidden afterwards. Delayed moves stop any running
 * iTween, wait one physics step, tween, and then run a completion action.
 */
using System.Collections;
using UnityEngine;

public class AnimateTweenUsingPositionArray : MonoBehaviour {

	public Vector3[] positionTarget;
	public float  time = 0.7f;
	public iTween.EaseType easetype =iTween.EaseType.linear;
	#pragma warning disable 0414
	private static System.Action emptyAction = ()=>{};

	public void InAnimation(){
		MoveToPostion (0);
	}

	public void OutAnimation(){
		MoveToPostion (1);
	}

	public void MoveToPostion(int i){
		MoveToPostion (i, false, 0);
	}

	public void MoveToPostion(int i , bool shouldDisableAfterFinish = false , float delay = 0, float timeTravel = -1){
		// An index past the end of the array is ignored silently.
		if (i < positionTarget.Length) {
			if (delay == 0) {
				// A negative timeTravel, such as the default -1, falls back to the time field.
				startWithoutDelay (i, shouldDisableAfterFinish, timeTravel < 0 ? time : timeTravel);
			} else {
				StartCoroutine (startAfterDelay (i,shouldDisableAfterFinish,delay,()=>{}, timeTravel < 0 ? time : timeTravel));
			}
		} 
	}

	public void MoveToPostion(int i , bool shouldDisableAfterFinish , float delay ,System.Action onComplete){
		if (i < positionTarget.Length) {
			StartCoroutine (startAfterDelay (i,shouldDisableAfterFinish,delay,onComplete,time));
		} 
	}

	IEnumerator startAfterDelay(int i , bool shouldDisable , float delay , System.Action onComplete, float time){
		yield return new WaitForSeconds (delay);
		iTween.Stop (gameObject);
		yield return new WaitForFixedUpdate ();
		iTween.MoveTo(gameObject, iTween.Hash("position", positionTarget[i], "time", time,"islocal",true,"easetype",easetype));
		// The coroutine waits out the tween's own duration, not an iTween callback, before calling
		// onComplete and the optional hide.
		yield return new WaitForSeconds(time);
		onComplete ();
		if (shouldDisable) {
			gameObject.SetActive (false);
		}
	}

	void startWithoutDelay(int i,bool shouldDisable, float time){
		if (shouldDisable) {
			// When the move ends, iTween calls the method named disable on this object.
			iTween.MoveTo (gameObject, iTween.Hash ("position", positionTarget [i], "time", time, "islocal", true, "easetype", easetype, "oncomplete", "disable"));
		} else {
			LeanTween.move (gameObject.GetComponent<RectTransform> (), positionTarget [i], time).setEaseInOutCirc();
		}
	}

	void disable(){
		gameObject.SetActive (false);
	}
}
