/*
 * The first collider tagged "Vehicle" to enter this trigger has its CarController slowed to
 * speedOfStoppage. Each listed PrisonerBehaviour is then enabled in turn, one second apart, and
 * told to panic unless it opts out. StartCarChase puts back the saved top speed. Update does the
 * same and deactivates this object once are_thiefs_loaded_on_car is set.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.Vehicles.Car;
public class TheifCarChaseStart : MonoBehaviour {
    public bool are_thiefs_loaded_on_car;
    public PrisonerBehaviour[] EnemiesToBeActivated;
    private float original_speed;
    private CarController _vehicle;
	private float speedOfStoppage;
	private PrisonerBehaviour enemyP;
	public bool is_first_time=true;
    // Use this for initialization
    void Start () {
       
    }

    // Update is called once per frame
    void Update () {
        if (are_thiefs_loaded_on_car)
        {
            _vehicle.MaxSpeed = original_speed;
            gameObject.SetActive(false);
        }
    }


    public void StartCarChase()
    {
        _vehicle.MaxSpeed = original_speed;
    }
	
	/// <summary>
	/// Unity runs an IEnumerator OnTriggerEnter as a coroutine, so the waits below space out the
	/// enemies without blocking the frame.
	/// </summary>
	public IEnumerator OnTriggerEnter(Collider other)
	{
		  if(is_first_time && other.gameObject.tag == "Vehicle" )
	    {
			// Clearing the flag and disabling the collider both keep the sequence from starting a
			// second time.
			is_first_time=false;
			gameObject.GetComponent<Collider>().enabled = false;
	        if (EnemiesToBeActivated != null)
	        {
	            _vehicle = other.gameObject.GetComponentInParent<CarController>();
	            // Saved so that StartCarChase and Update can restore it.
	            original_speed = _vehicle.MaxSpeed;
	            _vehicle.MaxSpeed = speedOfStoppage;

	            foreach (PrisonerBehaviour enemy in EnemiesToBeActivated)
	            {
	                enemy.enabled = true;
					enemyP=enemy;
					// With three enemies, the last one is enabled two seconds after the trigger
					// and panics a second after that.
					yield return new WaitForSeconds(1f);
					if (!enemyP.should_not_panic_if_activated)
					{
	                	enemyP.Panic();
					}
	            }
	        }
	        else
	        {
	            Debug.Log("No enemies to encounter");
	        }
	    }
		
	}
}
