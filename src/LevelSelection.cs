/*
 * Shows the current group of 12 level slots. The slot for the player's level pulses and is the
 * only one left clickable, slots before it are blanked with one sprite and slots after it with
 * another. Tapping that slot either loads the loading scene or, when opened from the end screen,
 * continues the current session through LevelCompleteFailScript.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour {

	public GameObject[] levels;
	public float tweenTime;
	int currentLevel;
	
	public LevelCompleteFailScript LevelScript;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
		
	}
	void OnEnable(){

		if (Constants.LevelSwitchFromMenu) {
			LeanTween.moveLocalY (this.gameObject, 0, tweenTime).setEase (LeanTweenType.easeOutBack);
		} else {
			LeanTween.moveLocalY (this.gameObject, -270, tweenTime).setEase (LeanTweenType.easeOutBack);
		}


		currentLevel=PreferenceManager.getLevelNumber();
		for (int i = 0; i< 12; i++) {
			// The active slot index is currentLevel % 12 - 1. For level 14 that is 1: slot 0 gets
			// sprite 2, slot 1 is active, and slots 2 to 11 get sprite 5.
			if(i<currentLevel%12-1)
			{
				levels[i].GetComponent<Collider>().enabled=false;
				levels[i].gameObject.GetComponent<tk2dSprite> ().SetSprite(2);
				levels[i].gameObject.GetComponentInChildren<TextMesh>().text=string.Empty;
				LeanTween.cancel(levels[i]);
			}else if(i==(currentLevel%12)-1){
				levels[i].GetComponent<Collider>().enabled=true;
				levels[i].gameObject.GetComponent<tk2dSprite> ().SetSprite(0);
				levels[i].gameObject.GetComponentInChildren<TextMesh>().text=currentLevel+"";
				LeanTween.scale(levels[i].gameObject,new Vector3(1.2f,1.2f,1f),0.3f).setLoopPingPong();
			}else if(i>currentLevel%12-1){
				levels[i].GetComponent<Collider>().enabled=false;
				levels[i].gameObject.GetComponent<tk2dSprite> ().SetSprite(5);
				levels[i].gameObject.GetComponentInChildren<TextMesh>().text=string.Empty;
				LeanTween.cancel(levels[i]);
			}
		}
		// For levels 12, 24 and so on, the index above is -1, so the loop marked all slots with
		// sprite 5. This block then turns slot 11 into the active slot.
		if (currentLevel % 12 == 0) {
			levels[11].GetComponent<Collider>().enabled=true;
			levels[11].gameObject.GetComponent<tk2dSprite> ().SetSprite(0);
			Debug.Log("CurrentLevel"+currentLevel);
			levels[11].gameObject.GetComponentInChildren<TextMesh>().text=currentLevel+"";
			LeanTween.scale(levels[11].gameObject,new Vector3(1.2f,1.2f,1f),0.3f).setLoopPingPong();
		}
	}
	public void onBack(){
		// The object is deactivated before the tween starts, which moves it back to the off-screen
		// position that matches how it was opened.
		this.gameObject.SetActive (false);
		if (Constants.LevelSwitchFromMenu) {

			LeanTween.moveLocalY (this.gameObject, 538.4f, tweenTime).setEase (LeanTweenType.easeOutBack);
		} else {
			LeanTween.moveLocalY (this.gameObject,270.4f,  tweenTime).setEase (LeanTweenType.easeOutBack);
		}
			
	}

	public void onLevelButton(){
		if (Constants.LevelSwitchFromMenu) {
			
			Constants.Current_Scene = Constants.Android_Scene.LOADING;
			Application.LoadLevel ("LoadingScene");


		} else {
			LeanTween.moveLocalY (this.gameObject,270.4f,  tweenTime).setEase (LeanTweenType.easeOutBack);
			// Continues the session through the end screen, then shows that screen's other root
			// again, which onLevelSelection had hidden.
			LevelScript.OnNext ();
			LevelScript.OtherRoot.SetActive (true);
			this.gameObject.SetActive (false);

		}

	}
}
