using UnityEngine;

public class TapdaqBGEnablingScript : MonoBehaviour {


	// Use this for initialization
	void Start () {

		MainMenuManager.Instance.waitingBG=this.gameObject;
		// Registered before hiding, so the manager keeps the reference after returning from
		// gameplay.
		if(Constants.isComingFromGameplay) gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
