/*
 * Runs a one-time car theft scene when an object tagged "enemy" enters this trigger, in the same
 * way as the helicopter variant. That object becomes the thief, optional timed animations play for
 * the thief and owner, and after 5 seconds (or at once if there is no owner) the enemy set is
 * swapped, the thief is hidden and the cars are switched on. If a police car, drone and waypoint
 * are all set, a coroutine brings the drone online in staged steps.
 */
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;
using System.Collections;

public class CarTheftModuleForDrone : MonoBehaviour
{
		public CarAIControl TheifCar;
		public CarAIControl PoliceCar;
		public Transform NewDroneWayPoint;
		public DroneAIControl HoverBoard;
		public GameObject CarOwner;
		public GameObject Thief;
		public float CarOwnerAnimStartTime;
		public float ThiefAnimStartTime;
		public GameObject[] EnemiesToActivate;
		public GameObject[] EnemiesToDeactivate;
		/// <summary>
		/// Combined with disabling the collider, this flag keeps the scene from running twice.
		/// </summary>
		bool is_first_time=true;

		
	
		public void Start ()
		{
			
		}

		// Update is called once per frame
		void Update ()
		{
		
		}
	
	
	
	
		void OnTriggerEnter (Collider other)
		{
				if (is_first_time && other.gameObject.tag == "enemy") {
						is_first_time = false;
						
						Thief = other.gameObject;
						
						this.gameObject.GetComponent<Collider> ().enabled = false;
						
					  // Adds the thief car's slowdown handler to EnemyScript's static
					  // driver-killed event.
					  EnemyScript.OnDriverKilled += TheifCar.slowdownCarandStop;
						
					
					

						if (CarOwner) {
								car_theft_drama ();
								// This fixed 5-second delay is independent of both animation start
								// times.
								Invoke ("CarMove", 5f);
						} else
								CarMove ();
						GetComponent<Collider> ().enabled = false;


						
				}
		}
	
		void CarMove ()
		{
				foreach (GameObject go in EnemiesToDeactivate) {
						go.SetActive (false);
				}
				
				// Depends on Thief having been assigned in OnTriggerEnter.
				Thief.SetActive (false);
			
				foreach (GameObject go in EnemiesToActivate) {
						go.SetActive (true);
				}
			
			
				TheifCar.isCarOn = true;


				if (PoliceCar) {
						PoliceCar.isCarOn = true;
						// The drone starts flying only when the police car, drone and waypoint are
						// all assigned.
						if (HoverBoard && NewDroneWayPoint) {

							  StartCoroutine(Auto_Fly_Drone());

					  		
						}
			
				}
		}

		/// <summary>
		/// Activates the drone in order, with 0.1 s between steps, about 0.6 s in total. Physics
		/// and movement come first, then autopilot, target, the AI controller and a target reset,
		/// and finally the DroneAIControl itself. This way each step finds the previous one already
		/// active.
		/// </summary>
		IEnumerator Auto_Fly_Drone()
		{
				yield return new WaitForSeconds (0.1f);

				// Turning gravity on and kinematic off lets the rigidbody respond to forces from
				// the movement script.
				HoverBoard.GetComponent<Rigidbody> ().useGravity = true;
				HoverBoard.GetComponent<Rigidbody> ().isKinematic = false;
				HoverBoard.GetComponent<DroneMovementScript> ().enabled = true;

				yield return new WaitForSeconds (0.1f);

				HoverBoard.GetComponent<DroneMovementScript>().is_autoPilot=true;

				yield return new WaitForSeconds (0.1f);


				HoverBoard.SetTarget (NewDroneWayPoint);
				
				yield return new WaitForSeconds (0.1f);


				HoverBoard.GetComponent<MainMenuAIController>().enabled=true;

				yield return new WaitForSeconds (0.1f);


				HoverBoard.GetComponent<MainMenuAIController> ().ResetTargets ();

				yield return new WaitForSeconds (0.1f);

				// The AI control is enabled last, after its target and controller are in place.
				HoverBoard.enabled = true;

		}

		
	
		void car_theft_drama ()
		{
				// Both animation calls are looked up by method name, so renaming breaks them
				// silently.
				Invoke ("thiefAction", ThiefAnimStartTime);
				Invoke ("carOwnerAction", CarOwnerAnimStartTime);
		}
	
		void thiefAction ()
		{
		
				Thief.GetComponent<ModelAnimatorScript> ().playAnim (ANIMATIONSTATES.Infantry.HITPUNCHKICK);
		
		}
	
	
		void carOwnerAction ()
		{
		
				CarOwner.GetComponent<ModelAnimatorScript> ().playAnim (ANIMATIONSTATES.Infantry.HITREACTION);
		
		}
	
	
}
