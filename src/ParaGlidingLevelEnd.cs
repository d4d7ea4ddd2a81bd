/*
 * When an object tagged enemy enters this trigger, spawns Explosion half a unit above it and
 * disables this collider 0.5 s later, so entries within that window also explode.
 */
using UnityEngine;

public class ParaGlidingLevelEnd : MonoBehaviour {

	public GameObject Explosion;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider collision)
	{

		if(collision.gameObject.tag.Equals("enemy"))
		{
			Invoke("doneColllision",0.5f);
			GameObject clone = (GameObject) Instantiate(Explosion, new Vector3(collision.transform.position.x, collision.transform.position.y + 0.5f, collision.transform.position.z), Quaternion.identity);

		}
		
	}
	void doneColllision(){
		GetComponent<Collider>().enabled = false;
	}
}
