using UnityEngine;

public class follow_new : MonoBehaviour {

  public Transform target;

  public int local_var_test;

  public static Vector3 old_rot;


  // The distance in the x-z plane to the target
  public float distance = 10.0f;
  // the height we want the camera to be above the target
  public float height = 3.0f;
  /// <summary>
  /// Damping values are per-second rates: times Time.deltaTime they give the fraction closed each
  /// frame.
  /// </summary>
  public float heightDamping = 2.0f;
  public float rotationDamping = 3.0f;

  // Use this for initialization
  void Start () {
    local_var_test = 0;
  }
  
  // Update is called once per frame
  void LateUpdate () {
	if (!target)
	    return;
	// Calculate the current rotation angles
	float wantedRotationAngle = target.eulerAngles.y;
	float wantedHeight = target.position.y + height;
	
	float currentRotationAngle = transform.eulerAngles.y;
	float currentHeight = transform.position.y;
	
	// Damp the rotation around the y-axis
	currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
	
	// Damp the height
	currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
	
	// Convert the angle into a rotation
	Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
	
	// Set the position of the camera on the x-z plane to:
	// distance meters behind the target
	Vector3 tempPos = target.position;
	tempPos = target.position;
	// Places the camera distance units behind the target along its damped heading.
	tempPos -= currentRotation * Vector3.forward * distance;
	Vector3 targetPos = tempPos;

	targetPos = tempPos;
	// Set the height of the camera
	targetPos.y = currentHeight;


	// Lerp clamps its factor to 1, so once Time.time passes one second the camera jumps straight
	// to targetPos every frame.
	transform.position = Vector3.Lerp(transform.position, targetPos, Time.time);
	
	// Always look at the target
  transform.LookAt(target);
  }
}
