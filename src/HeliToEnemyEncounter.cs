/*
 * Stops the helicopter when an object tagged Vehicle enters this trigger, activates the listed
 * enemies one second apart, and resumes the helicopter when all have died. Start waits 0.2 s, sets
 * killCounter to the enemy count and subscribes to each enemy's OnEnemyDead. OnTriggerEnter runs
 * as a coroutine so the waits stagger activation; is_first_time and the disabled collider stop it
 * from running twice.
 */
using UnityEngine;
using System.Collections;

using UnityStandardAssets.Vehicles.Car;
using UnityStandardAssets.Vehicles.Aeroplane;

public class HeliToEnemyEncounter : MonoBehaviour {

	public PrisonerBehaviour[] EnemiesToBeActivated;
	AeroplaneAiControl _helicopter;
	public bool is_first_time = true;
	int killCounter;
    PrisonerBehaviour enemyP;

	// Use this for initialization
	IEnumerator Start () {
		
		yield return new WaitForSeconds(0.2f);
		killCounter = this.EnemiesToBeActivated.Length;
		foreach(PrisonerBehaviour _enemy in this.EnemiesToBeActivated)
		{
			_enemy.gameObject.GetComponent<EnemyScript>().OnEnemyDead += OnEncounterFinished;
		}
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	public IEnumerator OnTriggerEnter(Collider other){
		if(this.is_first_time){
		if(other.gameObject.tag == "Vehicle")
		{
				is_first_time = false;
				this.gameObject.GetComponent<Collider>().enabled = false;
				if(this.EnemiesToBeActivated != null){

					_helicopter = other.gameObject.GetComponentInParent<AeroplaneAiControl>();
					_helicopter.StopHeli = true;
					foreach(PrisonerBehaviour _enemy in this.EnemiesToBeActivated)
					{
                        // Machine entries are not enabled; a LaserTurret above them has its start
                        // flag set instead.
                        if (!_enemy.isMachine)
                        {
                            _enemy.enabled = true;

                            enemyP = _enemy;



                            yield return new WaitForSeconds(1.0f);
                            // One second after enabling, the enemy panics unless flagged not to.
                            if (!enemyP.should_not_panic_if_activated)
                            {
                                enemyP.Panic();

                            }
                        }
                        else if(_enemy.GetComponentInParent<LaserTurret>()){
                            _enemy.GetComponentInParent<LaserTurret>().start = true;
                        }
					}
				}
				else
					Debug.Log("No enemies to encounter");
		}
	}
	}


    /// <summary>
    /// enemyP holds the last non-machine enemy activated by the trigger.
    /// </summary>
    public void startShootstate()
    {
        GetComponent<Collider>().enabled = false;
        enemyP.Panic();
    }


	public void OnEncounterFinished(EnemyScript _enemy){
		_enemy.OnEnemyDead -= OnEncounterFinished;
		// For 3 enemies the counter goes 3, 2, 1, and the third death restores the helicopter.
		if(this.killCounter > 1){
			this.killCounter -- ;
		}
		else{
			RestoreOriginalSpeedOfVehicle();
		}
	}

	public void RestoreOriginalSpeedOfVehicle(){
		_helicopter.StopHeli = false;
	}

}
