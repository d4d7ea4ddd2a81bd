using UnityEngine;



public class Running : MonoBehaviour
{
	public AudioSource Zfootstep;
	public AudioClip footstep;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void ZombieRun()
	{
		Zfootstep.PlayOneShot(footstep);
	}
}
