/*
 * Spins a wheel each frame in proportion to how far it moved since the last frame, around a
 * configured rotation vector, in world or local space.
 */
using UnityEngine;

public class CarWheel : MonoBehaviour {

	public  Vector3 WheelForwardVector;
	public float radius = 1;
	public Vector3 WheelRotationVector;
	public bool LocalSpace=false;

	private Vector3 LastPosition;
	private float distTravelled;
	private float Speed;
	
	private Space ReferenceFrame;





	
	void Start () {
		LastPosition = transform.position + new Vector3 (0, 0, 0);
		if(LocalSpace) {
			// When LocalSpace is false, ReferenceFrame keeps the enum default, Space.World.
			ReferenceFrame = Space.Self;
		} 
	}

	void Update () {
		Speed = Vector3.Distance (transform.position, LastPosition); // Calculate  the distance the wheel has traveled since the last frame.
		// The normalized sqrMagnitude is 1 when moving and 0 when still. For example, moving 0.2
		// units with radius 1, vector (360,0,0) and deltaTime 0.02 rotates 1.44° about x.
		transform.Rotate (WheelRotationVector * Speed * radius * (transform.position - LastPosition).normalized.sqrMagnitude * Time.deltaTime, ReferenceFrame);
		LastPosition = transform.position + new Vector3(0,0,0);
	}

}
