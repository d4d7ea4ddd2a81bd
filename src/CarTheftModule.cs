/*
 * Runs a one-time car theft scene when an object tagged "enemy" enters this trigger. That object
 * becomes the thief, and the trigger's collider is switched off. If a car owner is assigned, timed
 * thief and owner animations are scheduled and the getaway starts after 5 seconds; otherwise it
 * starts at once. The getaway swaps which enemy objects are active, hides the thief and switches
 * on the thief car, plus the police car and helicopter if they are set.
 */
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;

public class CarTheftModule : MonoBehaviour
{
		public CarAIControl TheifCar;
		public CarAIControl PoliceCar;
		public Transform NewHeliWayPoint;
		public UnityStandardAssets.Vehicles.Aeroplane.AeroplaneAiControl PoliceHelicopter;
		public GameObject CarOwner;
		public GameObject Thief;
		public float CarOwnerAnimStartTime;
		public float ThiefAnimStartTime;
		public GameObject[] EnemiesToActivate;
		public GameObject[] EnemiesToDeactivate;
		/// <summary>
		/// Together with disabling the collider, this flag makes the scene start only on the first
		/// matching entry.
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
						
					  // Hooks the thief car's slowdown method to EnemyScript's static
					  // OnDriverKilled event.
					  EnemyScript.OnDriverKilled += TheifCar.slowdownCarandStop;
						
					
					

						if (CarOwner) {
								car_theft_drama ();
								// CarMove fires at a fixed 5 seconds, regardless of the two
								// animation delays.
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
				
				// Thief is set only in OnTriggerEnter, so CarMove relies on being reached from
				// there.
				Thief.SetActive (false);
			
				foreach (GameObject go in EnemiesToActivate) {
						go.SetActive (true);
				}
			
			
				TheifCar.isCarOn = true;

          

				if (PoliceCar) {
						PoliceCar.isCarOn = true;
						// The helicopter is redirected only when a police car is also assigned.
						if (PoliceHelicopter && NewHeliWayPoint) {
								PoliceHelicopter.SetTarget (NewHeliWayPoint);
								// Requires a MainMenuAIController on the helicopter's object.
								PoliceHelicopter.GetComponent<MainMenuAIController> ().ResetTargets ();
								PoliceHelicopter.StopHeli = false;

						
								
						}
			
				}
		}
	
		void car_theft_drama ()
		{
				// Invoke looks methods up by name string, so renaming these methods breaks the
				// calls without a compile error.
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
