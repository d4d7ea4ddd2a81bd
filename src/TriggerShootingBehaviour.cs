using UnityEngine;

public class TriggerShootingBehaviour : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// Only a PrisonerBehaviour allowed to shoot switches to shoot mode and panics.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		PrisonerBehaviour pb=other.GetComponent<PrisonerBehaviour>();
		if(pb && pb.canShoot)
		{
			pb.ShootMode=true;
			pb.Panic();
			FindObjectOfType<MouseLook>().TriggerPanic();
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
