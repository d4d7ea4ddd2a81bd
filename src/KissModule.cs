/*
 * On the first "enemy"-tagged trigger entry, plays the Killer's KISS animation after
 * KillerAnimStartTime and deals 1000 damage to the Civilian 4 seconds after CivilianAnimStartTime.
 */
using UnityEngine;

public class KissModule : MonoBehaviour
{
	public GameObject Civilian,Killer;
	public float CivilianAnimStartTime , KillerAnimStartTime ;
	
	private bool is_first_time = true;
		
	// Use this for initialization
	void Start ()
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
				gameObject.GetComponent<Collider> ().enabled = false;
				kiss_of_death_drama ();
			}
		
	
	}
	
	void kiss_of_death_drama ()
	{
		Invoke ("thiefAction", KillerAnimStartTime);
		Invoke ("civilianAction", CivilianAnimStartTime);
	}
	
	void thiefAction ()
	{
		Killer.GetComponent<ModelAnimatorScript> ().playAnim (ANIMATIONSTATES.Infantry.KISS);		
	}
	
	void civilianAction ()
	{
		// The Civilian dies at CivilianAnimStartTime + 4 seconds after the trigger; for example,
		// 1.5 gives 5.5 seconds.
		Invoke ("civilian_death", 4);
	}
	
	void civilian_death ()
	{
		Civilian.GetComponent<EnemyScript> ().setDamage (1000, Civilian.transform.position, false);
	}
}
