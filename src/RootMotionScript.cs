/*
 * Replaces root motion by moving the object along world Z at the Runspeed parameter per second.
 */
using UnityEngine;

[RequireComponent(typeof(Animator))]
public class RootMotionScript : MonoBehaviour {

	void OnAnimatorMove()
	{
		Animator anim=GetComponent<Animator>();
		if (anim)
		{
			Vector3 newPosition = transform.position;
			newPosition.z+=anim.GetFloat("Runspeed")*Time.deltaTime;
			transform.position = newPosition;
		}
	}
}
