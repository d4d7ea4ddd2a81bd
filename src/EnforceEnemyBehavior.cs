using UnityEngine;

public class EnforceEnemyBehavior : MonoBehaviour {

	public GameObject EnemyToActivate;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Only a collider tagged Vehicle activates the linked enemy; other tags are ignored.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag.Equals("Vehicle")) {
			EnemyToActivate.GetComponent<ActivationScript>().activateObject();		
		}
	}
}
