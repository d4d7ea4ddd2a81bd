/*
 * Plays a one-time scripted scene when an object tagged "enemy" enters this trigger. The entrant
 * becomes Thief, and optional thief and owner animations are scheduled. CarMove then swaps the
 * enemy sets and releases the aircraft AI by clearing StopHeli.
 */
using UnityEngine;
using UnityStandardAssets.Vehicles.Aeroplane;
using UnityStandardAssets.Vehicles.Car;

public class HeliFlyModule : MonoBehaviour
{
	public AeroplaneAiControl TheifCar;
	public AeroplaneAiControl PoliceCar;
	public GameObject HeliOwner,Thief;
	public float HeliOwnerAnimStartTime , ThiefAnimStartTime ;
	public GameObject[] EnemiesToActivate,EnemiesToDeactivate;	
	/// <summary>
	/// Cleared on the first qualifying entry so that later triggers do nothing.
	/// </summary>
	private bool is_first_time = true;
		
	// Use this for initialization
	public void Start ()
	{
	}
	
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	void OnTriggerEnter (Collider other)
	{
		if (is_first_time)
			if (other.gameObject.tag == "enemy") {
				is_first_time = false;
				Thief = other.gameObject;
				gameObject.GetComponent<Collider> ().enabled = false;
				
				if (HeliOwner) {
					car_theft_drama ();
					// With an owner present, CarMove waits 5 seconds so the scheduled animations
					// can play; an animation start time above 5 would fire after Thief is
					// deactivated.
					Invoke ("CarMove", 5f);
				} else {
					CarMove ();
				}
			}
		
	
	}
	
	void CarMove ()
	{
		foreach (GameObject enemy in EnemiesToDeactivate) {
			enemy.SetActive (false);
		}
		Thief.SetActive (false);
		
		foreach (GameObject enemy in EnemiesToActivate) {
			enemy.SetActive (true);
		}
		
		// TheifCar must be assigned; PoliceCar is optional.
		TheifCar.StopHeli = false;
		
		if (PoliceCar) {
			PoliceCar.StopHeli = false;
		}
	}
	
	void car_theft_drama ()
	{
		Invoke ("thiefAction", ThiefAnimStartTime);
		Invoke ("carOwnerAction", HeliOwnerAnimStartTime);
	}
	
	void thiefAction ()
	{
		Thief.GetComponent<ModelAnimatorScript> ().playAnim (ANIMATIONSTATES.Infantry.HITPUNCHKICK);		
	}
	
	void carOwnerAction ()
	{
		HeliOwner.GetComponent<ModelAnimatorScript> ().playAnim (ANIMATIONSTATES.Infantry.HITREACTION);		
	}
}
