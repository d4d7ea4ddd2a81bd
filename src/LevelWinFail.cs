/*
 * Runs the end-of-mission results screen. When it is enabled it hides the HUD and game objects,
 * works out rewards from mission time, bullets fired and head shots, updates tutorial and progress
 * preferences, and shows the win or fail widgets according to Constants.isGameOver. SetValues
 * writes the figures into Text labels, and AnimateStats later parses them back to count them up,
 * so the labels must be filled before that coroutine starts. ServerCallMissionComplete reports the
 * result, and only on a success response slides the panels in and marks a won level finished. The
 * menu, retry and next handlers reset the shared Constants counters, set SwitchScreenScript.Target
 * and load LoadingScene.
 */
using UnityEngine;
using Sniper3D.LevelWindow;
using System.Collections;
using System;
using UnityEngine.UI;

using Newtonsoft.Json;


public class LevelWinFail : MonoBehaviour
{
    public AnimateTweenUsingPositionArray MainScreen;
    public AnimateTweenUsingPositionArray BottomArea;
    public GameObject bgscreenWin;
    public GameObject bgscreenFail;	
    public Text CashReward;
    public Text TimeBonusText;
    public Text AccuracyText;
    public Text HeadShots;
	public Text TotalReward;
	public Text TotalRewardGems;
    public Text Message;
    public Text totalKP;
    public GameObject WinTitle;
    public GameObject LoseTitle;
    public GameObject MenuButton;
    public GameObject HudItems;
    public GameObject GameItems;
    public MouseLook ControlScript;
    private int reward;
    private int xp;
	public Text connectingScreenTxt;
	public Transform[] WinContextComponents;
	public Transform[] FailContextComponents;
	public AnimateTweenUsingPositionArray retryOnlyDialouge; //Dialouge for "Retry" only popup with Weapon discount offer

	//for animation
	const string TrainingLevel = "TrainingLevel";
	public AnimateTweenUsingPositionArray MissionCash;
	public AnimateTweenUsingPositionArray TimeBonusCash;
	public AnimateTweenUsingPositionArray AccuracyCash;
	public AnimateTweenUsingPositionArray HeadShotCash;
	Sniper3dEpisodeInfo _EpisodeInfo;
	Sniper3DEnemyHandler enemyhandler;
	private float timeBonusValue;
	private float AccuracyValue;
	bool IsMissionAFailure = false;
	/// <summary>
	/// Starts at 4. OnEnable sets it to 0 in both game-over branches, and ServerCallMissionComplete
	/// reads it after a loss.
	/// </summary>
	private float waitTime = 4f;

    // Use this for initialization
    void Start()
    {
		// Marks the mission ended, then asks the ad handler found in the scene for a level-end ad
		// and a cross-promotion for the selected level.
		Constants.missionEnded = true;

		FindObjectOfType<NORRELIATapdaqHandler>().ShowLevelEndAd();
		FindObjectOfType<NORRELIATapdaqHandler>().ShowCrossPromotionOnNoInventory(Constants.Selected_Level);
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Collaborators are found by type on every enable. SetValues dereferences ControlScript,
    /// enemyhandler and _EpisodeInfo, so all three must exist in the scene.
    /// </summary>
    void OnEnable()
    {
		ControlScript = FindObjectOfType<MouseLook>();
		enemyhandler = FindObjectOfType<Sniper3DEnemyHandler>();
		_EpisodeInfo = FindObjectOfType<Sniper3dEpisodeInfo>();
		Constants.Current_Scene = Constants.Android_Scene.LEVELFAILCOMPLETE;

		// Records that a round was played during the weapon promotion; OnMainMenu uses
		// hasPlayedWithPromo to set isComingFromGameplay.
		if (Constants.shouldShowPromoWeapon) {
			if (!Constants.hasPlayedWithPromo) {
				Constants.hasPlayedWithPromo = true;
			}
		}
	
		Methods.resumeGame();
		PreferenceManager.setHuntsNumber (PreferenceManager.getHuntsNumber () + 1);
       
		HudItems.SetActive (false);
		GameItems.SetActive (false);
	
		//        hide movnment
		Constants.BeginPressed = false;
	
		SetValues();
	
		// SetValues has already started ServerCallMissionComplete. That coroutine reads waitTime
		// only after its first one-second wait, so it uses the 0 set here and not the initial 4.
		if (Constants.isGameOver) {
			if (Constants.isDeadByBite) {
				Constants.isDeadByBite = false;
				waitTime = 0;
			} else {
				waitTime = 0;
			}
			Invoke("ShowLevelWinFail", waitTime);
		}
	}

    void ShowLevelWinFail()
    {
    }

    void ShowAdd()
    {
        Debug.Log("Mopub show request to admanager");
        AdManager.ShowAdmonInterstitial();
    }

    /// <summary>
    /// Shows an interstitial and clears the per-mission counters. It then flags where the menu
    /// resumes: the tutorial if it has not been shown, otherwise gameplay when a suggestion screen
    /// or promo round is pending.
    /// </summary>
    public void OnMainMenu()
    {
        ShowAdd();

        Constants.reset();
        Constants.Total_Dragons = 0;
        Constants.KIll_count_dragons = 0;
        Constants.WingShots = 0;
        Constants.HeadShots = 0;

        if (!PreferenceManager.getGameTutorialShowin()) {
			Constants.isComingFromTutorial = true;
		} else if (Constants.shoulShowSuggestionScreen || Constants.hasPlayedWithPromo) {
			Constants.isComingFromGameplay = true;
		}
		Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Menu", ":Play");

        SwitchScreenScript.Target = "Menu";
        // Target is set before LoadingScene is requested, and menu items are loaded on the
        // MainMenuManager singleton right after.
        Application.LoadLevel("LoadingScene");
		SingeltonBase<MainMenuManager>.Instance.LoadMenuItems();
    }

    /// <summary>
    /// Replays the scene only after the server accepts a mission start. Too little local energy, or
    /// any response other than Success, falls back to OnMainMenu.
    /// </summary>
    public void OnRetry()
    {
        ShowAdd();

        Constants.reset();
        Constants.Total_Dragons = 0;
        Constants.KIll_count_dragons = 0;
        Constants.WingShots = 0;
        Constants.HeadShots = 0;

		// The retry step is added only while the flow string does not yet contain Retry, so it
		// appears at most once.
		if(!Constants.EventFlowString.Contains("Retry")){
			Constants.AppendIfContainsAndLog(ref Constants.EventFlowString, ":Retry", "FreeDialogue");
		}

       if(EnergyManager.HasEnoughEnergyToPlay()){
			ServerCallHandler.SyncMissionStart(this,
				EnergyManager.EnergyValue,
				HealthManager.HealthValue,
				3,
				1,
				Constants.Selected_Level,
				(code,msg) =>
				{
					switch(code)
					{
					case ServerConstants.ResponceStatusCodes.Success:
						// Energy is spent only once the server confirms. Bullet_Fired is cleared,
						// and the current scene name becomes the Target.
						EnergyManager.UseEnergy();
                        Constants.Bullet_Fired = 0;

                        SwitchScreenScript.Target = Application.loadedLevelName;
                        Application.LoadLevel("LoadingScene");

						break;
					case ServerConstants.ResponceStatusCodes.NotEnoughEnergy:
						OnMainMenu();
						break;
					default :
						OnMainMenu();
						break;
					}
				}
			);
       }else{
			OnMainMenu();
		}
    }

    void OnMoreGames()
    {
    }

    /// <summary>
    /// Resets the same counters as OnMainMenu, but once the tutorial has been shown it always sets
    /// isComingFromGameplay.
    /// </summary>
    public void OnNext()
    {
		SingeltonBase<GAManager>.Instance.LogDesignEvent("Mission" + Constants.Selected_Level.ToString() + ":Victory:Next");

		ShowAdd();

		Constants.reset();
		Constants.Total_Dragons = 0;
		Constants.KIll_count_dragons = 0;
		Constants.WingShots = 0;
		Constants.HeadShots = 0;

		if (!PreferenceManager.getGameTutorialShowin()) {
			Constants.isComingFromTutorial = true;
		} else {
            Constants.isComingFromGameplay = true;
        }

		Constants.AppendIfContainsAndLog(ref Constants.EventTutorialFinish, ":Next", "TutorialComplete");
		Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Next", ":Play");

		// Levels up to 2 target the scene named after the current number, and the number is raised
		// afterwards: Selected_Level 2 targets Level2 and becomes 3. From 3 on, the target is the
		// menu.
		if (Constants.Selected_Level <= 2) {
			SwitchScreenScript.Target = "Level" + Constants.Selected_Level;
			Constants.Selected_Level += 1;
		} else {
			SwitchScreenScript.Target = "Menu";
		}
			
		Application.LoadLevel("LoadingScene");
		SingeltonBase<MainMenuManager>.Instance.LoadMenuItems();
    }
	

	private void setMissionDetails(Sniper3DLevelData data){
		Constants.MissionTitle = data.Title;
		Constants.Objective = data.Objective;
		Constants.Target = data.Target;
		Constants.Intel = data.Intel;
		Constants.WinMessage = data.WinCaseMessage;
		Constants.FailMessage = data.FailCaseMessage;
		Constants.CashReward = data.CashCost;
		Constants.Level_Message = data.Message1;
		Constants.Level_XP = data.MinimumXP;
		Constants.CurrentLevelRequiresSniper = true;
	}

    /// <summary>
    /// Order matters here. Tutorial checks read the flags before they are set below, the labels are
    /// written before AnimateStats starts, and the server total is computed before the report.
    /// </summary>
    void SetValues()
	{
		var cashReward = Constants.getLevelCash();

		var headShotsReward = Constants.HeadShots;
		float missionCompleteTime = ControlScript.getMissionCompleteTime();
		float totalBulletFired = ControlScript.getTotalBulletsFired();
		// 1000 over the completion time, rounded and clamped to 10..100. A time of 25 gives 40, a
		// time of 5 gives 200 and is capped at 100, and a time of 200 gives 5 and is raised to 10.
		// Rounding keeps the label a whole number that AnimateStats can parse.
		timeBonusValue = Mathf.Clamp(Mathf.Round(1000/missionCompleteTime) , 10, 100);
		// Ten times enemies per bullet fired, rounded and not clamped. For example, 3 enemies and
		// 5 bullets give 6.
		AccuracyValue = Mathf.Round((enemyhandler.totalEnemies/totalBulletFired) * 10);

		int killPoints;
		if(Application.loadedLevelName.Contains(TrainingLevel)){
			killPoints = 1;
		}else{
			killPoints = 0;
		}

        //Check if mission has complete of failed
		var xpToGive = Constants.getLevelKP();
		// xpToGive can still become 0 further down: on the first movement-tutorial run, for an
		// already finished level, and on a loss.
		if( xpToGive == 0){
			IsMissionAFailure = true;
		}
			
 
		bool disableMenu = false;
		// Hides the win screen's menu button while the level is one of the three gameplay tutorial
		// levels whose tutorial is not yet done. Each && pair binds before the ||, and the flags
		// are only set below, so this check must come first.
		if( Constants.Selected_Level == Sniper3DGameplayTutorialManager.ZoomShootTutorialNum &&	!Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial()||
			Constants.Selected_Level == Sniper3DGameplayTutorialManager.ZoomInShootTutorialNum && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial2()||
			Constants.Selected_Level == Sniper3DGameplayTutorialManager.SlowMoTutorialNum && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial3()){

			disableMenu = true;

		}else if(Constants.Selected_Level-1>=3){
			disableMenu = false;
		}

		// Selected_Level 1, won or lost, counts as the movement tutorial. Its first run marks the
		// movement and menu tutorials done, gives no XP and logs the tutorial-complete events.
		if( Constants.Selected_Level-1 == 0 && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayMovementTutorial()){

            Sniper3DTutorialPreferenceManager.SetHasBeenThroughGamePlayMovementTutorial(true);
            Sniper3DTutorialPreferenceManager.SetHasBeenThroughMenuTutorial(true);
			xpToGive = 0;

			Constants.EventTutorialString = Constants.EventTutorialString + ":TutorialComplete";
			Constants.LogGAEvent(Constants.EventTutorialString);

			Constants.EventTutorialFinish = "TutorialComplete";
			Constants.LogGAEvent(Constants.EventTutorialFinish);
        }

		if( Constants.Selected_Level == Sniper3DGameplayTutorialManager.ZoomInShootTutorialNum && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial2()){
			Sniper3DTutorialPreferenceManager.SetHasBeenThroughGamePlayTutorial2(true);
		}
		if( Constants.Selected_Level == Sniper3DGameplayTutorialManager.SlowMoTutorialNum && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial3()){
			Sniper3DTutorialPreferenceManager.SetHasBeenThroughGamePlayTutorial3(true);
		}

		if( Constants.Selected_Level-1 == 1 && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial()){
			Sniper3DTutorialPreferenceManager.SetHasBeenThroughGamePlayTutorial(true);
		}

		// The latest level stays within the campaign levels of the episode data, so that Play finds its scene.
		int campaignLevels = 0;
		foreach (Sniper3DLevelInfo episode in _EpisodeInfo._EpisodeData) {
			if (episode.LevelType == Sniper3DLevelWindow.LevelType.Level) {
				campaignLevels += episode._LevelData.Length;
			}
		}
		// A finished level never earns XP again. Otherwise only a win on a level below the
		// campaign total advances the latest level; with 10 campaign levels, a win on level 10
		// leaves it unchanged.
		if (PreferenceManager.GetHasFinishedLevel(Constants.Selected_Level)) {
			xpToGive = 0;
		} else if (!Constants.isGameOver && Constants.Selected_Level < campaignLevels) {
			PreferenceManager.setLatestLevel(Constants.Selected_Level);
		}
	
        Debug.Log("Cash : " + cashReward);
        Debug.Log("Gold : " + headShotsReward);
        Debug.Log("KillPoints : " + killPoints);


        if (Constants.isGameOver)
			{
				foreach (var component in WinContextComponents) {
					component.gameObject.SetActive (false);
				}
				foreach (var component in FailContextComponents) {
					component.gameObject.SetActive (true);
				}

				if (Constants.Selected_Level >= 0) {
					SingeltonBase<GAManager>.Instance.LogDesignEvent ("Mission" + Constants.Selected_Level.ToString () + ":Failure");
					SingeltonBase<GAManager>.Instance.LogProgressionEvent (GameAnalyticsSDK.GAProgressionStatus.Fail, 
						"StickmanEnv", "Fail", "Mission" + (Constants.Selected_Level - 1) , 0);
				}

				Constants.shoulShowSuggestionScreen = true;

				LoseTitle.SetActive (true);
				WinTitle.SetActive (false);
				reward = cashReward;
				// On a loss Level_XP is still taken from the cash at 0.5%, so 2000 cash gives 10.
				Constants.Level_XP = (int)(reward * 0.005f);
			} else {
				if (Constants.Selected_Level >= 0) {
					SingeltonBase<GAManager>.Instance.LogDesignEvent ("Level" + Constants.Selected_Level.ToString () + ":Success");
					SingeltonBase<GAManager>.Instance.LogProgressionEvent (GameAnalyticsSDK.GAProgressionStatus.Complete, 
						"StickmanEnv", "Success", "Mission" + (Constants.Selected_Level - 1) , 0);

				}
				LoseTitle.SetActive (false);
				WinTitle.SetActive (true);
                MenuButton.SetActive(true);
                if(disableMenu){
                    MenuButton.SetActive(false);
                }
                else
                    MenuButton.SetActive(true);

				foreach (var component in WinContextComponents) {
					component.gameObject.SetActive (true);
				}
				foreach (var component in FailContextComponents) {
					component.gameObject.SetActive (false);
				}
				Constants.shoulShowSuggestionScreen = false;
			}

            int totalRewardForSever = 0;
			if (Constants.isGameOver) {
				CashReward.text = "0";
                HeadShots.text = "0";
				TotalReward.text = "0";
				TotalRewardGems.text = "0";

                xpToGive = 0;
				// After a loss only Survival levels keep their cash in the label. The server total
				// stays 0 either way.
				if (!Constants.LevelType.Equals (Sniper3DLevelWindow.LevelType.Survival.ToString ())) {
					cashReward = 0;
				}

				CashReward.text = cashReward.ToString ();
				
			} else {

				CashReward.text = cashReward.ToString ();
                TimeBonusText.text = timeBonusValue.ToString ();
                AccuracyText.text = AccuracyValue.ToString ();
                HeadShots.text = Constants.HeadShots.ToString ();

				cashReward = cashReward + (Constants.HeadShots* 10);

				// The server and leaderboard total is the time bonus plus accuracy, for example 40
				// + 6 = 46. The head-shot count is sent separately as gold.
				totalRewardForSever  = Convert.ToInt32(Mathf.Round(timeBonusValue + AccuracyValue));
				TotalReward.text = totalRewardForSever.ToString ();
				TotalRewardGems.text = headShotsReward.ToString ();
			}

		StartCoroutine(AnimateStats());

			Constants.AppendIfContainsAndLog (ref Constants.EventTutorialFinish, ":LoadingStart", "TutorialComplete");
			Constants.AppendIfContainsAndLog (ref Constants.EventFlowString2, ":Result", ":Play");

			// The stored leaderboard score plus this mission's total is both submitted and saved
			// back, so the score only accumulates.
			int lederBoardScore = PreferenceManager.getLeaderBoardScore() + totalRewardForSever;
			SingeltonBase<LeaderBoardManager>.Instance.OnAddScoreToLeaderBorad(lederBoardScore);
			StartCoroutine(ServerCallMissionComplete(
				totalRewardForSever,
				headShotsReward,
				killPoints,
				xpToGive,
				!Constants.isGameOver));

			PreferenceManager.setLeaderBoardScore(lederBoardScore);
			//Submit User scores to GPGS
			PlayServicesManager.SubmitScoreXP ( PreferenceManager.getXP ());
			PlayServicesManager.SubmitScoreKILLS (PreferenceManager.getKillShots());
			PlayServicesManager.SubmitScoreHUNTS (PreferenceManager.getHuntsNumber());
	}

	/// <summary>
	/// Hides all six labels. After 2 seconds it reveals cash, time bonus, accuracy and head shots a
	/// quarter second apart, each counting up from 0 to the number parsed from its own text.
	/// </summary>
	IEnumerator AnimateStats(){

		CashReward.gameObject.SetActive(false);
		TimeBonusText.gameObject.SetActive(false);
		AccuracyText.gameObject.SetActive(false);
		HeadShots.gameObject.SetActive(false);
		TotalReward.gameObject.SetActive(false);
		TotalRewardGems.gameObject.SetActive(false);

		yield return new WaitForSeconds (2);
		CashReward.gameObject.SetActive(true);
		Constants.AnimateText (this, CashReward, 0, Convert.ToInt32(CashReward.text), 0.2f);
		yield return new WaitForSeconds(0.25f);

		TimeBonusText.gameObject.SetActive(true);
		Constants.AnimateText (this, TimeBonusText, 0, Convert.ToInt32(TimeBonusText.text), 0.2f);
		yield return new WaitForSeconds(0.25f);

		AccuracyText.gameObject.SetActive(true);
		Constants.AnimateText (this, AccuracyText, 0, Convert.ToInt32(AccuracyText.text), 0.2f);
		yield return new WaitForSeconds(0.25f);

		HeadShots.gameObject.SetActive(true);
		Constants.AnimateText (this, HeadShots, 0, Convert.ToInt32(HeadShots.text), 0.2f);
		yield return new WaitForSeconds(0.25f);

		yield return new WaitForSeconds(0.25f);
		var total = Convert.ToInt32(TotalReward.text);
		TotalReward.text = "0";
		TotalRewardGems.text = "0";

		TotalReward.gameObject.SetActive(true);
		TotalRewardGems.gameObject.SetActive(true);
				// Each tween's callback starts the next step. The total counts from 0 to the time
				// bonus, then on to time bonus plus accuracy, for example 0 to 40 to 46. Gems
				// animate only when the head-shot label is not "0".
				TimeBonusCash.MoveToPostion(0, true, 1, () =>
				{
					Constants.AnimateText (this, TotalReward, 0, Convert.ToInt32(TimeBonusText.text), 0.2f);
					AccuracyCash.MoveToPostion(0, true, 1, () =>
					{
						Constants.AnimateText (this, TotalReward, Convert.ToInt32(TimeBonusText.text), Convert.ToInt32(TimeBonusText.text)+Convert.ToInt32(AccuracyText.text), 0.2f);
						if(HeadShots.text!="0"){
							HeadShotCash.MoveToPostion(0, true, 0.3f, () =>
							{
								Constants.AnimateText (this, TotalRewardGems, 0, Convert.ToInt32(HeadShots.text), 0.2f);
							});
						}
					});
				});
	}

	/// <summary>
	/// On Success it slides in the bottom area and main screen and picks the background. Any other
	/// code logs a failed call and restarts this coroutine with the same arguments, so it retries
	/// until the server succeeds.
	/// </summary>
	IEnumerator ServerCallMissionComplete(int cashToGive, int goldToGive, int killPointsToGive, int xpToGive, bool won){
		
		// After a loss it waits one second, then waitTime minus one; after a win it waits a single
		// frame.
		if (Constants.isGameOver) {
			yield return new WaitForSeconds (1f);
			yield return new WaitForSeconds (waitTime - 1f);
		}else {
			yield return null;
		}

		Constants.AppendIfContainsAndLog(ref Constants.EventTutorialFinish, ":CallSent", "TutorialComplete");

		ServerCallHandler.SyncMissionComplete(this,
			EnergyManager.EnergyValue,
			HealthManager.HealthValue,
			3,
			killPointsToGive,
			xpToGive,
			goldToGive,
			cashToGive,
			1,
			Constants.Selected_Level,
			(code,msg) =>
			{
				switch(code)
				{
				case ServerConstants.ResponceStatusCodes.Success:
					Constants.AppendIfContainsAndLog(ref Constants.EventTutorialFinish, ":CallReceiveSuccess", "TutorialComplete");

					if(won)
					{
						// SetValues reads this flag to give no XP when the level is replayed.
						PreferenceManager.SetHasFinishedLevel(Constants.Selected_Level, true);
					}else if(Constants.discountedWeaponInfo!=null && !Constants.getIsGunUnLocked((int)Constants.discountedWeaponInfo.id - 1) && Constants.CachedServerData_GangBO.experiencePoints >= 11 && PreferenceManager.getIsPromoShown() && !PreferenceManager.getIsPromoShownTwice()){
						Constants.shouldShowPromoWeapon = true;
						PreferenceManager.resetIsPromoShown();
                        PreferenceManager.setIsPromoShownTwice();
						if (retryOnlyDialouge != null) {
							Constants.EventFlowString += ":FreeDialogue";
							Constants.ReportEventFlowString();
							retryOnlyDialouge.MoveToPostion (0);

						}

					}

					BottomArea.MoveToPostion(0, false, 0.2f);
					MainScreen.MoveToPostion(0, false, 0.6f);

					if (Constants.isGameOver) {
						bgscreenFail.SetActive(true);
						bgscreenWin.SetActive(false);
					} else {
						bgscreenWin.SetActive(true);
						bgscreenFail.SetActive(false);
					}

					Constants.AppendIfContainsAndLog(ref Constants.EventTutorialFinish, ":LoadingEnd", "TutorialComplete");
					break;
				default:

					Constants.AppendIfContainsAndLog(ref Constants.EventTutorialFinish, ":CallFail", "TutorialComplete");

					//Try and keep trying
					StartCoroutine(ServerCallMissionComplete(
						cashToGive,
						goldToGive,
						killPointsToGive,
						xpToGive,
						won));
					break;
				}
			});
	}
}
