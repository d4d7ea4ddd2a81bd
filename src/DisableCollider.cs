using UnityEngine;

public class DisableCollider : MonoBehaviour {

	// Use this for initialization
	void Start () {
        if (Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial())
        {
            GetComponent<CapsuleCollider>().enabled = false;
        }

    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
