/*
 * Runs a one-time roadside encounter when a collider tagged "Vehicle" enters this trigger: it
 * lowers the car's top speed, can turn the first-person controller to a set yaw, then enables the
 * listed prisoners one per second and makes each panic unless it is flagged not to. Start
 * subscribes to every enemy's death event after a short delay. Each death lowers a shared counter,
 * and the last death puts back the stored speed and yaw.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityStandardAssets.Vehicles.Car;

public class EnemyEncounterScript : MonoBehaviour
{
	public float y_degree_rotate;
	private float y_old_degree_rotate = 0;
	public bool is_to_rotate_camera;
	public GameObject First_person_controller;
	public PrisonerBehaviour[] EnemiesToBeActivated;
	public float timeToEncounter;
	public float speedOfEncounter;
	private float original_speed;

	private CarController _vehicle;

	IEnumerator Start(){

		yield return new WaitForSeconds (0.2f);
		// One count per listed enemy; with three enemies, deaths take it from 3 to 2 to 1, and the
		// third death restores the vehicle.
		killCounter = EnemiesToBeActivated.Length;

		foreach (PrisonerBehaviour _enemy in EnemiesToBeActivated) {
			_enemy.gameObject.GetComponent<EnemyScript>().OnEnemyDead+= OnEncounterFinished;
		}

		_vehicle = FindObjectOfType<CarController> ();
		original_speed = _vehicle.MaxSpeed;
	}

	private bool is_first_time = true;

	// Update is called once per frame
	void Update () { 
		
	}

	public IEnumerator OnTriggerEnter (Collider other)
	{
		
		if (other.gameObject.tag == "Vehicle") {
			// The flag is cleared before the coroutine yields, so a second entry while enemies are
			// still spawning does nothing.
			if (is_first_time) {
				is_first_time = false;

				if (EnemiesToBeActivated != null) {
					if (is_to_rotate_camera) {
						// The yaw is saved here so RestoreOriginalSpeedOfVehicle can turn the view
						// back.
						y_old_degree_rotate = First_person_controller.transform.localRotation.eulerAngles.y;
						LeanTween.rotateLocal (First_person_controller,
						                       new Vector3 (First_person_controller.transform.eulerAngles.x, y_degree_rotate, First_person_controller.transform.eulerAngles.z), 1.5f);
					}

					_vehicle = other.gameObject.GetComponentInParent<CarController> ();
					// This replaces the speed read in Start with the speed of the car that
					// actually entered.
					original_speed = _vehicle.MaxSpeed;
					other.gameObject.GetComponentInParent<CarController> ().MaxSpeed = speedOfEncounter;

					foreach (PrisonerBehaviour enemy in EnemiesToBeActivated) {
						enemy.enabled = true;

						// enemyP keeps the most recently enabled enemy for startShootstate.
						enemyP = enemy;
						// One-second gap between enemies.
						yield return new WaitForSeconds (1);
						if(!enemyP.should_not_panic_if_activated){
							enemyP.Panic ();
						}
					}

				} else {
					Debug.Log ("No enemies to encounter");
				}
			}
		}
	}

	private int killCounter;
	private PrisonerBehaviour enemyP;

	public void startShootstate(){

		if(!enemyP.should_not_panic_if_activated){
			enemyP.Panic ();
		}

	}

	public void OnEncounterFinished(EnemyScript _enemy){

		_enemy.OnEnemyDead -= OnEncounterFinished;
		if (killCounter > 1) {
			killCounter--;
		} else {
			RestoreOriginalSpeedOfVehicle();
		}
	}

	public void RestoreOriginalSpeedOfVehicle(){
		_vehicle.MaxSpeed = original_speed;
		if (is_to_rotate_camera) {
			LeanTween.rotateLocal (First_person_controller,
				                       new Vector3 (First_person_controller.transform.eulerAngles.x, y_old_degree_rotate, First_person_controller.transform.eulerAngles.z), 1.5f);
		}
	}
}
