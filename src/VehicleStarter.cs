/*
 * When a Vehicle-tagged collider enters, starts the chosen AI car and activates an enemy after a
 * set delay.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.Vehicles.Car;
using System.Collections.Generic;

public class VehicleStarter : MonoBehaviour 
{
    [Tooltip("Refer a Vehicle Which is to be move on its waypoint targets when Chasing car move through Trigger")]
    public CarAIControl _VehicleToStart;
    public GameObject EnemyToActivate;
    [Tooltip("delay To Start the Car")]
    public float _timeToStart;

	// Use this for initialization
	void Start ()
    {

    }
	
	// Update is called once per frame
	void Update ()
    {
	}

    IEnumerator OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Vehicle"))
        {
            // Disabling the trigger before the wait means only the first vehicle's entry starts
            // the car, even if others enter during the delay.
            GetComponent<Collider>().enabled = false;
            yield return new WaitForSeconds(_timeToStart);
            _VehicleToStart.isCarOn = true;
            EnemyToActivate.SetActive(true);
        }
    }
}
