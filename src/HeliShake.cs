/*
 * Gives the object a looping ping-pong sway on three local axes with LeanTween, cancelling every
 * tween on it once Constants.KillShotActive or LMC.gameplayOver is set.
 */
using UnityEngine;

public class HeliShake : MonoBehaviour {

	public float shakevalue;
	// Use this for initialization
	void Start () {
		// Random.Range with ints excludes the maximum, so the period is 1.00 to 1.99 seconds.
		LeanTween.moveLocalY(gameObject, transform.localPosition.y - shakevalue, Random.Range(100, 200)/100f).setLoopPingPong().setEase( LeanTweenType.easeInOutSine );
		LeanTween.moveLocalX(gameObject, transform.localPosition.x - 1.5f*shakevalue, 2f).setLoopPingPong().setEase( LeanTweenType.easeInOutSine );
		LeanTween.moveLocalZ(gameObject, transform.localPosition.z - 1.2f*shakevalue, 2f).setLoopPingPong().setEase( LeanTweenType.easeInOutSine );
	}
	
	// Update is called once per frame
	void Update () {
		if (Constants.KillShotActive || LMC.gameplayOver) {
			LeanTween.cancel(this.gameObject);		
		}
	}
}
