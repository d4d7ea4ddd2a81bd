/*
 * When a collider tagged "PlayerSheild" enters, the HUD zoom is toggled once and this trigger then
 * disables itself.
 */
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
			// Selected_Level - 1 == 4 holds only for level 5.
			if(Constants.Selected_Level -1 == 4 && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughSquadChangeTutorial())
				FindObjectOfType<Sniper3DGameplayTutorialManager>().ForceSquadMemberChangeButton();
		}
	}
}
