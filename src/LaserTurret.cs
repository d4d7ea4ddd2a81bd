using UnityEngine;
using System.Collections;
using UnityStandardAssets.Vehicles.Car;
using UnityStandardAssets.Vehicles.Aeroplane;

public class LaserTurret : MonoBehaviour {
// A reference to the enemy operating this turret
	public EnemyScript _enemyDriver;
	
	public GameObject _burnEffect;
	public Sniper3DRotationScript[] rotors;
	
	
// A reference to the script where the health is defined
	private PlayerScript _player;

// Reference to the laser code
	private WSP_HighRezLaser _Laser;
	
	private CarController _car;
	
	public float startDelay = 1f;

	public bool start = true;
	
	void Start()
	{
		_car = GetComponentInParent<CarController>();
		// Initialize runs 0.1 s later. It needs a WSP_HighRezLaser child and a PlayerScript in the
		// scene, or it throws on the first access.
		Invoke ("Initialize", 0.1f);
	}

	void Initialize ()
	{
		_Laser = GetComponentInChildren<WSP_HighRezLaser> ();
		
		//Find the player code in the scene and assign it
		_player = FindObjectOfType<PlayerScript> ();
		
		// Assign the Laser's CurrentTarget as the player's position
		_Laser.CurrentTarget = _player.transform;
		
		// Fire the lasers
		StartCoroutine ("LookAtTarget");
		StartCoroutine ("TurretFiring");
	}
	
	IEnumerator TurretFiring ()
	{
		while (!Constants.BeginPressed) {
			yield return new WaitForSeconds(0.1f);
		}
		
		// After BeginPressed, start can still hold firing back. It is polled every 0.5 s, and then
		// startDelay adds its own wait.
		while (!start) {
			yield return new WaitForSeconds(0.5f);
		}
		yield return new WaitForSeconds(startDelay);
		
		// Each pass fires once, removes 3 health and waits 2 to 6 s. The loop ends when the driver
		// or player dies or the player object is gone.
		while (_enemyDriver.currentHealth > 0 && _player && _player.playerCurrentHealth > 0) {
			// Fire the lasers once
			_Laser.FireLaser (); // We don't check *actual* laser state (e.g. GetComponent<LineRenderer>.enabled == false), because the lerp effect interferes with this
			
			// Update the laser effect while they're firing
			_Laser.UpdateLaserBeam ();			
			
			// Alter the player's health level
			_player.DamageHealth (3);
			
			// Wait a random time before firing again
			yield return new WaitForSeconds (UnityEngine.Random.Range (2f, 6f));

			
		}
	
		
		_Laser.StopLaserFire ();

		yield return new WaitForSeconds(0.5f);
		// Counting the 0.5 s wait, the vehicle stops 4 s after firing ends with KillShotActive,
		// otherwise 2 s.
		if (Constants.KillShotActive) {
			Invoke ("stopCar", 3.5f);
		} else {
			Invoke ("stopCar", 1.5f);
		}
	}
	
	void stopCar ()
	{
		if (_car) {
			_car.MaxSpeed = 0;
		}
		 
		_burnEffect.SetActive (true);
		Rigidbody rb = GetComponentInParent<Rigidbody>();
		AeroplaneAiControl ai_controler = GetComponentInParent<AeroplaneAiControl>();
		
		if(ai_controler)
			ai_controler.enabled = false;
		
		// Only vehicles without a CarController fall. Constraints are freed, gravity applies, drag
		// is zeroed and rotors spin at 10.
		if (rb && !_car) {
		
			rb.constraints = RigidbodyConstraints.None;
			rb.mass = 10000000000.0f;
			rb.useGravity = true;
			
			rb.drag = 0.0f;
			rb.angularDrag = 0.0f;
			
			if (rotors != null)
				foreach (Sniper3DRotationScript rotor in rotors) {
					rotor.Speed = 10.0f;
				}
		}
	}
	
	IEnumerator LookAtTarget ()
	{
		while (!Constants.BeginPressed) {
			yield return new WaitForSeconds(0.1f);
		}
		
		while (_enemyDriver.currentHealth > 0 && _player && _player.playerCurrentHealth > 0) {
			Quaternion targetRotation = Quaternion.LookRotation (_player.transform.position - transform.position);
			
			transform.eulerAngles = new Vector3 (transform.eulerAngles.x, Mathf.LerpAngle (transform.eulerAngles.y, targetRotation.eulerAngles.y, Time.deltaTime * 10f), transform.eulerAngles.z);
			yield return new WaitForSeconds (0.05f);
		}
	}

	private void OnDisable ()
	{
	}
}
