using UnityEngine;

public class CollisionAudio : MonoBehaviour {

	public AudioSource CarCollision;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Plays the crash sound on hitting a TrafficCar; with no clip assigned nothing plays.
	/// </summary>
	void OnCollisionEnter(Collision other)
	{
		if (other.collider.gameObject.tag == "TrafficCar") {
			if(CarCollision != null){
				CarCollision.Play();			
			}		
		}
	}
}
