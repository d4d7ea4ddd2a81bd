/*
 * One node in a linked chain of waypoints for menu vehicles; radius is the arrival distance, and
 * the editor gizmos draw it along with the link onward.
 */
using UnityEngine;


public class VehicleWaypoint : MonoBehaviour {

	/*
	 * property definitions
	 */
	public VehicleWaypoint nextPoint;
	public float radius = 10f;
	[Tooltip("Percentage of a vehicle's max speed to drive at")]
	public float speed = 1;


	
	private void OnDrawGizmos(){
		Gizmos.color = Color.yellow;
		Gizmos.DrawWireSphere (transform.position, radius);

		if (nextPoint) {
			Gizmos.color = Color.magenta;
			Gizmos.DrawLine (transform.position, nextPoint.transform.position);
		}
	}
}
