/*
 * Runs the end-of-level screen. On enable it stops enemy audio and computes a medal from the level
 * time. It then credits fixed cash and coins unless the game is over, shows win or fail widgets
 * and kill counts, and may open the rate-us prompt. Its buttons reload the level, return to the
 * menu, open level selection, or continue in place through the static OnContinuePressed event.
 */
using UnityEngine;
using System;

public class LevelCompleteFailScript : MonoBehaviour {

	public static event Action OnContinuePressed;
	public RateUsScript rateUs;
	public HudScript hud;
	
	public PlayerScript player;
	private EnemySpawnManager spawnManager;
	public AudioSource failSound, completeSound;
	private bool IslevelFail= true;
	
	
	/// <summary>
	/// Fixed rewards for a won level. They are ignored when Constants.isGameOver is set.
	/// </summary>
	int Cash=200;
	int Coins=3;
	
	int PlayerHealth =100;
	

	int EnemyScore=20;
	int TankScore=3;
	int HelicopterScore=2;


	public TextMesh CashText,CoinsText,PlayerHealthText,Plane1KillCount,Plane2KillCount,Plane3KillCount,Plane4KillCount,Plane5KillCount,Plane6KillCount;

	public GameObject WinText;
	public GameObject FailText;

	public GameObject btnRetry;
	public GameObject btnContinue;

	public GameObject MedalsRoot;
	public GameObject GoldMedal;
	public GameObject SilverMedal;
	public GameObject BrawnsMedal;

	Constants.Medals MEDAL;

	/// <summary>
	/// Tracks which DestroySections entry animDone should finish next. It is reset on every enable.
	/// </summary>
	int counter=0;
	public float tweenTime = 0.5f;

	public tk2dCamera CameraLevelWinFail;

	public GameObject medalParent;

	public GameObject LevelSelectionPanel,OtherRoot,Home_Btn,Continue_Btn,Retry_Button;

	public GameObject [] DestroySections,DestroyText;

	void Start () {

	}
	void OnEnable(){

		Constants.Current_Scene = Constants.Android_Scene.LEVELFAILCOMPLETE;
		stopAllEnemySounds ();

		counter=0;
		animateStats ();

		// Must run before totalEnemies is reset on the next lines, because calculateMedals reads
		// that count.
		MEDAL = calculateMedals (player.timer.stopTime());

		Constants.totalEnemies = 0;
		Constants.totalSpawn = 0;
		AdManager.ShowPHContent ("level_complete");

		setValues ();

		if (!PreferenceManager.HasRatedUs) {
			Constants.RATEUS_COUNTER++;
			
			// The prompt appears on every SHOW_RATEUS_VALUE-th end screen. If that value were 3,
			// it would open on the 3rd, 6th, 9th screen and so on, until the player has rated.
			if (Constants.RATEUS_COUNTER % Constants.SHOW_RATEUS_VALUE == 0) {
				
				rateUs.gameObject.SetActive (true);
			}
		}
	}

	private Constants.Medals calculateMedals(float levelTime) {
		// Example with 10 enemies and a TIME_PER_KILL of 6: avg is 60, so gold needs 30 or less
		// and silver 48 or less. With 0 enemies both limits are 0, so any positive time earns
		// bronze.
		float avg = (float)Constants.totalEnemies * Constants.TIME_PER_KILL;
		float goldTime = Mathf.Ceil (avg * 0.5f);
		float silverTime = Mathf.Ceil (avg * 0.8f);
		if(levelTime <=goldTime)
		{
			//Gold:0-50%
			return Constants.Medals.GOLD;
		}
		else if(levelTime<=silverTime)
		{
			//Silver 50-80%
			return Constants.Medals.SILVER;
		}
		else
		{
			//Bronze 80+%
			return Constants.Medals.BRONZE;
		}

	}



	void animateStats(){
		for (int i=0; i<DestroySections.Length; i++) {
			// Each section's delay grows with its index, so completions arrive in index order and
			// animDone's counter matches the section that just finished. DestroyText needs at
			// least as many entries as DestroySections. Estimated time keeps these tweens running
			// on real time instead of scaled game time.
			LeanTween.scale(DestroySections[i].gameObject,new Vector3(1.2f,1.2f,1f),0.3f).setUseEstimatedTime(true).setDelay(i*0.5f).setOnComplete(animDone);
		}
		LeanTween.moveLocalX (Continue_Btn, 109, 0.5f).setEase (LeanTweenType.easeOutBack).setUseEstimatedTime(true);
		LeanTween.moveLocalX (Retry_Button, 109, 0.5f).setEase (LeanTweenType.easeOutBack).setUseEstimatedTime(true);
		LeanTween.moveLocalX (Home_Btn, -222, 0.5f).setEase (LeanTweenType.easeOutBack).setUseEstimatedTime(true);
	}
	void animDone(){
		DestroyText[counter].SetActive(true);
		LeanTween.scale(DestroySections[counter].gameObject,new Vector3(1f,1f,1f),0.1f).setUseEstimatedTime(true);

		counter++;
	}

	void ShowMopub(){
		Debug.Log ("****************Mopub");
	}


	void setValues()
	{
		float playerHealth = player.getHealth();
		
		spawnManager= GameObject.FindGameObjectWithTag("SpawnManager").GetComponent<EnemySpawnManager>();
		
		// On game over both rewards are 0. The later increment calls still run, but they add
		// nothing.
		int cashEarned=Constants.isGameOver ? 0 : Cash;
		int coinsEarned=Constants.isGameOver ? 0 : Coins;

		CashText.text =cashEarned.ToString();
		CoinsText.text =coinsEarned.ToString();

		if(playerHealth <0)
		{
			playerHealth =0;
		}
		
		if(Constants.isGameOver==true)
		{			
			coinsEarned =0 ;			
			WinText.gameObject.SetActive(false);
			btnRetry.SetActive(true);
			btnContinue.SetActive(false);
			FailText.gameObject.SetActive(true);
			WinText.gameObject.SetActive(false);
			
			
			CoinsText.text =coinsEarned.ToString();

		}
		else
		{
			WinText.gameObject.SetActive(true);
			FailText.gameObject.SetActive(false);
			btnRetry.SetActive(false);
			btnContinue.SetActive(true);
			MedalsRoot.gameObject.SetActive(true);
							
							
			// Exactly one of the three medal objects is left active for the computed medal.
			if(MEDAL==Constants.Medals.BRONZE){
				BrawnsMedal.gameObject.SetActive(true);
				GoldMedal.gameObject.SetActive(false);
				SilverMedal.gameObject.SetActive(false);

			}else if(MEDAL==Constants.Medals.GOLD){
				GoldMedal.gameObject.SetActive(true);
				BrawnsMedal.gameObject.SetActive(false);
				SilverMedal.gameObject.SetActive(false);
			}else if(MEDAL==Constants.Medals.SILVER){
				SilverMedal.gameObject.SetActive(true);
				GoldMedal.gameObject.SetActive(false);
				BrawnsMedal.gameObject.SetActive(false);
			}
			
			LeanTween.moveY(medalParent,-70.0f,1f).setEase(LeanTweenType.easeInBack).setDelay(1f).setUseEstimatedTime(true);
		}
		// The credit runs on every enable of this screen, so showing it twice for one level pays
		// twice.
		Constants.incrementPlayerCoins(coinsEarned);
		Constants.incrementPlayerCash(cashEarned);
		Plane1KillCount.text =Constants.kill_count_classic1.ToString();
		Plane2KillCount.text =Constants.kill_count_classic2.ToString();
		Plane3KillCount.text =Constants.kill_count_planeMg.ToString();
		Plane4KillCount.text =Constants.kill_count_planeRocket.ToString();
		Plane5KillCount.text =Constants.kill_count_copter.ToString();
		Plane6KillCount.text =Constants.kill_count_bomberMirage.ToString();
	}
	
	
	public void OnRetry()
	{
		// Slides the buttons back off screen, then clears Constants and resumes the game before
		// loading the loading scene.
		LeanTween.moveLocalX (Continue_Btn, 525, 0.5f).setEase (LeanTweenType.easeOutBack).setUseEstimatedTime(true);
		LeanTween.moveLocalX (Retry_Button, 525, 0.5f).setEase (LeanTweenType.easeOutBack).setUseEstimatedTime(true);
		LeanTween.moveLocalX (Home_Btn, -570, 0.5f).setEase (LeanTweenType.easeOutBack).setUseEstimatedTime(true);

		LeanTween.moveY (medalParent, 240f, 0.1f).setEase (LeanTweenType.easeOutBack).setDelay(0.1f).setUseEstimatedTime(true);
		Constants.isGotHit = false;
		Constants.reset ();
		Methods.resumeGame ();
		Constants.Current_Scene = Constants.Android_Scene.LOADING;
		Application.LoadLevel("LoadingScene");
	}

	public void OnHome()
	{
		LeanTween.moveY (medalParent, 240f, 0.1f).setEase (LeanTweenType.easeOutBack).setDelay(0.1f).setUseEstimatedTime(true);
		Constants.isGotHit = false;
		Methods.resumeGame ();
		Constants.Current_Scene = Constants.Android_Scene.MENU;
		// Unlike OnRetry, this path does not call Constants.reset before loading the menu.
		Application.LoadLevel("Menu");
	}
	
	public void onLevelSelection()
	{
		LeanTween.moveLocalX (Continue_Btn, 525, 0.5f).setEase (LeanTweenType.easeOutBack).setUseEstimatedTime(true);
		LeanTween.moveLocalX (Retry_Button, 525, 0.5f).setEase (LeanTweenType.easeOutBack).setUseEstimatedTime(true);
		LeanTween.moveLocalX (Home_Btn, -570, 0.5f).setEase (LeanTweenType.easeOutBack).setUseEstimatedTime(true);

		// Clearing this flag makes LevelSelection open in its in-game position, and makes its
		// level button continue through OnNext instead of loading a scene.
		Constants.LevelSwitchFromMenu = false;
		LevelSelectionPanel.SetActive (true);
		OtherRoot.SetActive (false);
		
	}

	public void OnNext()
	{
		LeanTween.moveY (medalParent, 240f, 0.1f).setEase (LeanTweenType.easeOutBack).setDelay(0.1f).setUseEstimatedTime(true);
		Constants.isGotHit = false;
		// The scene is switched to gameplay only when a listener exists. The sound is stopped and
		// the screen hidden either way.
		if (OnContinuePressed != null) {
			Constants.Current_Scene = Constants.Android_Scene.GAMEPLAY;
			OnContinuePressed ();
		}
		Methods.stopSound (completeSound);
		this.gameObject.SetActive(false);

	}
	
	void animateText(TextMesh txt,float val){
		
	}
	void valueChanged(float val,object obj){
		// obj must be a TextMesh, or the cast throws. The value is truncated toward zero before
		// display.
		TextMesh txt = (TextMesh)obj;
		txt.text = ((int)val) + "";
	}
	private void stopAllEnemySounds(){
		// Every AudioSource on every object tagged "enemy" is stopped, including several sources
		// on the same object.
		GameObject[] enemys = GameObject.FindGameObjectsWithTag("enemy");
		
		for(int i=0; i< enemys.Length ; i++){

			AudioSource[] allsources = enemys[i].GetComponents<AudioSource>();
			
			for(int j=0; j< allsources.Length ; j++){
				
				Methods.stopSound(allsources[j]);
			}
			
		}
	}
}
