using UnityEngine;

public class TutorialSheildDisable : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("PlayerSheild"))
		{
			FindObjectOfType<HudScript>().ToggleZoom();
			GetComponent<Collider>().enabled = false;
			// With Selected_Level at 4, the level check passes.
			if(Constants.Selected_Level -1 == 3 && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughSquadChangeTutorial())
				FindObjectOfType<Sniper3DGameplayTutorialManager>().ForceSquadMemberChangeButton();
		}
	}
}
