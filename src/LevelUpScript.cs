/*
 * Drives the level-up panel: after a half-second delay it registers with the main menu manager.
 * When the level-up flag is set, it shows the panel, grants one coin and refreshes the top bar.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelUpScript : MonoBehaviour {
	public AudioSource levelUpSound;
	private MainMenuManager _menu;
	public Text _LevelNo;
	public Text levelUpReward;



	// Use this for initialization
	IEnumerator Start () {
		// GetLevelUpPanel and OnProceed use _menu, which is set only once this wait is over.
		yield return new WaitForSeconds(0.5f);
		_menu = MainMenuManager.Instance;
		_menu.LevelUp = this.GetComponent<AnimateTweenUsingPositionArray>();
	}

	public void GetLevelUpPanel()
	{
		if(Constants.ShouldShowLevelUp)
		{
			Constants.ShouldShowLevelUp=false;
			ShowLevelUpScreen(PreferenceManager.getXP_LEVEL());
		}

	}

	// Update is called once per frame
	void Update () {

	}
	
	public void ShowLevelUpScreen(int level)
	{
		_menu.OnLevelUpScreen();
		_LevelNo.text=level+"";
		levelUpReward.text = "1";
		Constants.incrementPlayerCoins(1);
		if(TopBarScript.Instance != null){
			TopBarScript.Instance.UpdateLevelUpInTopBar();
			TopBarScript.Instance.UpdatePlayerCoinsInTopBar();
		}
		Methods.playSound(levelUpSound);
	}

	public void OnProceed()
	{
		_menu.OnBackButtonPressed();
	}
}
