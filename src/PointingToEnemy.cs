/*
 * Turns this object smoothly toward the object tagged ModeSwitch, which is looked up once at
 * start.
 */
using UnityEngine;
using System.Collections;

public class PointingToEnemy : MonoBehaviour {

    GameObject TargetObject;
    public float speed = 1f;

	// Use this for initialization
	void Start ()
	{
        TargetObject = GameObject.FindGameObjectWithTag("ModeSwitch");
	}

    IEnumerator UpdateArrowColor()
    {
        while(gameObject.activeSelf){
            gameObject.GetComponentInChildren<Renderer>().material.color = Color.red;
            yield return new WaitForSeconds(1.0f);
        }
    }

	 void Update ()
     {
        Quaternion targetRotation = Quaternion.LookRotation(TargetObject.transform.position - transform.position);
        // Each frame covers speed*deltaTime of the remaining angle; with speed 1 at 60 fps that is
        // about a sixtieth, so turning slows near the target.
        transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, speed * Time.deltaTime);
	}
}
