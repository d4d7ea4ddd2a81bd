/*
 * Locks the button below unlockLevel: collider off, required level shown, lock sprite on.
 */
using UnityEngine;

public class EpisodeButtonScript : MonoBehaviour {

	public TextMesh text;
	public GameObject lockSprite;
	public int unlockLevel = 5;
	
	void Start () {
		if(PreferenceManager.getXP_LEVEL() < unlockLevel){
			GetComponent<Collider>().enabled = false;
			text.text = "UNLOCK AT LEVEL "+unlockLevel;
			lockSprite.SetActive(true);
		}
	}
}
