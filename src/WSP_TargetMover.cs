/*
 * Moves this object back and forth along its local forward axis at MoveSpeed units per second,
 * reversing when world z reaches 10 or -10.
 */
using UnityEngine;

public class WSP_TargetMover : MonoBehaviour {

    private Transform myTransform;
    public float MoveSpeed = 2f;
    public bool MovingForward = true;

    // Use this for initialization
    void Start () {
        myTransform = gameObject.transform;
    }
	
    // Update is called once per frame
    void Update () {

        if (MovingForward) {
            if (myTransform.position.z < 10) {
                myTransform.Translate (Vector3.forward * (MoveSpeed * Time.deltaTime));
            }
            else {
                // Z can overshoot 10 or -10 by up to one frame's step before the direction flips.
                MovingForward = false;
            }
        }

        else {
            if (myTransform.position.z > -10) {
                myTransform.Translate (-Vector3.forward * (MoveSpeed * Time.deltaTime));
            }
            else {
                MovingForward = true;
            }
        }
    }
}
