/*
 * Walks a menu vehicle around a chain of waypoints. It reads the starting target from whichever AI
 * driver the flags select, and each frame, once the vehicle is inside the current waypoint's
 * radius, it moves on to that waypoint's next point and hands it to the same driver.
 */
using UnityEngine;

public class MainMenuAIController : MonoBehaviour {


	private Transform currentTarget;
	private VehicleWaypoint targetWaypoint;
	public bool isHeli;
	public bool isDrone;

	void Start () {
		// isDrone wins over isHeli; with neither flag set, the car driver is used.
		if (isDrone) {
			currentTarget = GetComponent<DroneAIControl> ().getTarget ();
		} else if (!isHeli) {
			currentTarget = GetComponent<UnityStandardAssets.Vehicles.Car.CarAIControl> ().getTarget ();
		} else {
			currentTarget = GetComponent<UnityStandardAssets.Vehicles.Aeroplane.AeroplaneAiControl> ().getTarget ();
		}
		targetWaypoint = currentTarget.GetComponent<VehicleWaypoint> ();
	}
	/// <summary>
	/// Repeats Start's lookup so the loop follows whatever target the driver now holds.
	/// </summary>
	public void ResetTargets(){
		if (isDrone) {
			currentTarget = GetComponent<DroneAIControl> ().getTarget ();
		} else if (!isHeli) {
			currentTarget = GetComponent<UnityStandardAssets.Vehicles.Car.CarAIControl> ().getTarget ();
		} else {
			currentTarget = GetComponent<UnityStandardAssets.Vehicles.Aeroplane.AeroplaneAiControl> ().getTarget ();
		}
		targetWaypoint = currentTarget.GetComponent<VehicleWaypoint> ();
	}

	void Update () {
		// Squared distances avoid a square root: a radius of 10 triggers within 100 squared units.
		if ((transform.position - currentTarget.position).sqrMagnitude <=
			targetWaypoint.radius * targetWaypoint.radius) {
			getNextTarget();		
		}
	}


	private void getNextTarget(){
		currentTarget = currentTarget.GetComponent<VehicleWaypoint> ().nextPoint.transform;
		targetWaypoint = currentTarget.GetComponent<VehicleWaypoint> ();
		if (isDrone) {
			GetComponent<DroneAIControl> ().SetTarget (currentTarget);
		} else if (!isHeli) {
			GetComponent<UnityStandardAssets.Vehicles.Car.CarAIControl> ().SetTarget (currentTarget);
		} else {
			GetComponent<UnityStandardAssets.Vehicles.Aeroplane.AeroplaneAiControl> ().SetTarget (currentTarget);
		}
	}
}
