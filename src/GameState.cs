/*
 * Persistent splash-scene object: it enables multitouch and debug logging, logs a start event and
 * shows ad content after the first frame. Shortly after waking it requests weapon data and loads
 * the environment loader scene with a Menu target only on success. Each frame it turns Escape or P
 * into pause or unpause during gameplay.
 */
using UnityEngine;
using System.Collections;
using GooglePlayGames;

public class GameState : MonoBehaviour
{

	const float INIT_TIME = 25f;
	bool doneInit = false;
	bool shownOnce = false;
    void Awake()
    {
        Input.multiTouchEnabled = true;


        // Any non-success weapons response leaves the game on the splash scene.
        Invoke("SwitchScene", 0.1f);

        GooglePlayGames.OurUtils.Logger.DebugLogEnabled = true;

        if (!PreferenceManager.AdsRemoved)
        {
        }

        DontDestroyOnLoad(gameObject);

        Constants.EventFlowString2 = "SplashStart";


        Constants.LogGAEvent(Constants.EventFlowString2);
    }

	IEnumerator Start()
	{
		yield return new WaitForEndOfFrame();
		AdManager.ShowPHContent("game_launch");
	}

    void SwitchScene()
    {
        ServerCallHandler.GetWeapons(this, (code, msg) =>
        {
            switch (code)
            {
                case ServerConstants.ResponceStatusCodes.Success:
                    WeaponsLoadedSuccess();
                    break;
                default:
                    break;
            }
        });
    }

    void WeaponsLoadedSuccess()
    {
        SwitchScreenScript.Target = "Menu";
        Application.LoadLevel("EnvironmentLoader1");
    }

	void OnEnable () {
	}

    void OnDisable()
    {
        // Flushes PlayerPrefs to disk whenever this object is disabled.
        PlayerPrefs.Save();
    }

	void onInterstitialFailedEvent()
	{
		Debug.Log( "Mopub Failed to load interstitial." );
	}

	void onAdLoaded(object sender, System.EventArgs args)
	{
	}

    void Update()
    {
		// Each guard returns early: a moving player, the loading scene or an unfinished gameplay
		// tutorial all ignore the key.
		if(Input.GetKeyUp(KeyCode.Escape) || Input.GetKeyUp(KeyCode.P)){
			if(Constants.isPlayerMoving){
				return;
			}
		if(Constants.Current_Scene == Constants.Android_Scene.LOADING){
			return;
		}

		if(!Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial()){
			return;
		}

			switch(Constants.Current_Scene){
				case Constants.Android_Scene.GAMEPLAY:
				if(Constants.DontPause){
							return;
						}
				if(!Constants.BeginPressed){
					return;
				}
				// Pauses if running; otherwise the HUD's onPauseNo handler leaves the pause.
				if(!Methods.isPaused()){
					Methods.pauseGame();
					Constants.getHud().onPause();
				}else if(Methods.isPaused()){
					GameObject.FindObjectOfType<HudScript>().onPauseNo();
				}	
							
				break;
			}
		}
    }
}
