using UnityEngine;


//DropEnemy: drop next enemy in the list
public class EnemyParachutJump : MonoBehaviour
{
	
	public GameObject[] ParatroopersEnemyList;	
	private int counter =0;	
	
	private bool isfirsttime = true;


	// Use this for initialization
	void Start () {

	}
	void OnEnable ()
	{
		// Subscribes while the paratroopers may still be inactive.
		foreach (GameObject item in ParatroopersEnemyList) {
			item.GetComponent<EnemyScript>().OnEnemyDead+=OnDeath;
		}
	}


	void OnDisable ()
	{
		foreach (GameObject item in ParatroopersEnemyList) {
			// Skips entries that are destroyed or lack an EnemyScript.
			if(item && item.GetComponent<EnemyScript>()){
				item.GetComponent<EnemyScript>().OnEnemyDead-=OnDeath;
			}
		}

	}
	
	// Update is called once per frame
	void Update () {
		// Starts the HeliFly animation once, the first frame Constants.BeginPressed is true.
		if (Constants.BeginPressed) {
			if (isfirsttime) {
				gameObject.GetComponent<Animator>().SetBool("HeliFly",true);
				isfirsttime = false;
			}
		}		
	}

	// this function is attached to the animation
	public void DropEnemy(){

		// Each animation call activates the next paratrooper; calls past the end of the list do
		// nothing.
		if (ParatroopersEnemyList!=null 
		    && counter < ParatroopersEnemyList.Length) {
			ParatroopersEnemyList[counter].SetActive(true);
			counter++;
		}

	}


	private void OnDeath(EnemyScript _enemy){

		// With zero drag and the collider on, the body falls freely.
		if(_enemy.dontPlayDeathAnimation){
			_enemy.gameObject.GetComponent<Rigidbody>().drag = 0;
			_enemy.gameObject.GetComponent<Collider>().enabled = true;
		}

	}

}
