/*
 * Registers this bar's tween with the main menu manager, and its Play handler sends a player who
 * has not finished the gameplay tutorial straight into level 0, while everyone else goes to the
 * manager's normal play flow.
 */
using UnityEngine;
using Sniper3D.LevelWindow;

public class BottomBarScript : MonoBehaviour {


	// Use this for initialization
	void Start () {
			MainMenuManager.Instance.MainMenuBottomBar = this.GetComponent<AnimateTweenUsingPositionArray>();
	}
	
	// Update is called once per frame
	void Update () {


	}
	public void onPlay(){
				if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial())
				{
					Constants.EventTutorialString += ":TapPlay";
					Constants.LogGAEvent(Constants.EventTutorialString);
					Constants.LevelType=Sniper3DLevelWindow.LevelType.Level.ToString();
					SwitchScreenScript.Target="Level0";
					// Level index 0 in the manager is paired with Selected_Level 1 here.
					Object.FindObjectOfType<Sniper3DLevelManager>().LevelSelected(0);
					Constants.Selected_Level=1;
					Application.LoadLevel("LoadingScene");
				}
				else
				{
					MainMenuManager.Instance.OnPlayNew();
				}
				MainMenuManager.Instance.hideTapdaqAd ();
		}
}
