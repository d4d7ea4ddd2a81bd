using UnityEngine;

/// <summary>
/// Flies the drone or hover board: throttle, steering and vertical input (each -1..1) set the
/// velocity it eases toward, holding it up against gravity while it hovers. DroneAIControl gives
/// the input when is_autoPilot is set; otherwise the player's sticks do, here the keys: W and S
/// push the throttle stick a step forward or back, A and D the steering stick, R and F the
/// vertical stick, Space centres them all. As with DroneAIControl, a negative throttle flies
/// forward.
/// </summary>
[RequireComponent(typeof(Rigidbody))]
public class DroneMovementScript : MonoBehaviour
{
	private const float STICK_STEP = 0.5f;

	public float maxForwardSpeed = 20f;
	public float turnSpeed = 60f;
	public float climbSpeed = 5f;
	public float acceleration = 20f;
	public float currentSpeed;
	public bool HoverMode = true;
	public bool is_autoPilot;

	private float accelInput;
	private float steerInput;
	private float verticalInput;
	private Rigidbody body;

	void Awake()
	{
		body = GetComponent<Rigidbody>();
	}

	public void giveInputs(float accel, float steer, float vertical)
	{
		accelInput = Mathf.Clamp(accel, -1f, 1f);
		steerInput = Mathf.Clamp(steer, -1f, 1f);
		verticalInput = Mathf.Clamp(vertical, -1f, 1f);
	}

	void Update()
	{
		if (is_autoPilot || Methods.isPaused())
		{
			return;
		}
		giveInputs(accelInput + stick(KeyCode.S, KeyCode.W), steerInput + stick(KeyCode.D, KeyCode.A), verticalInput + stick(KeyCode.R, KeyCode.F));
		if (Input.GetKeyDown(KeyCode.Space))
		{
			giveInputs(0f, 0f, 0f);
		}
	}

	float stick(KeyCode plus, KeyCode minus)
	{
		return (Input.GetKeyDown(plus) ? STICK_STEP : 0f) - (Input.GetKeyDown(minus) ? STICK_STEP : 0f);
	}

	void FixedUpdate()
	{
		if (body.isKinematic)
		{
			return;
		}
		transform.Rotate(0f, steerInput * turnSpeed * Time.deltaTime, 0f);
		Vector3 wanted = -transform.forward * accelInput * maxForwardSpeed + Vector3.up * verticalInput * climbSpeed;
		if (!HoverMode)
		{
			wanted.y = body.velocity.y;
		}
		body.velocity = Vector3.MoveTowards(body.velocity, wanted, acceleration * Time.deltaTime);
		currentSpeed = Vector3.Dot(body.velocity, transform.forward);
	}
}
