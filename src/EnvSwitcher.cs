using UnityEngine;

public class EnvSwitcher : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// A night scene gets environment 2, otherwise environment 1.
		if (isNightEnv) {
			FindObjectOfType<EnvironmentManager>().TurnOnEnvironment2();
		}else{
			FindObjectOfType<EnvironmentManager>().TurnOnEnvironment1();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public bool isNightEnv;
}
