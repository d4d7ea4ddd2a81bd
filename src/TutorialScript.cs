/*
 * Runs the in-game tutorial as a chain of dialogs: each button handler hides one step, resumes or
 * pauses the HUD and schedules the next with Invoke delays. Update watches Constants flags for the
 * player's zoom, zoom-control, fire and dragon-attack actions. Highlighted buttons get looping
 * LeanTween pulses and arrows, cancelled by the matching handler. Separate entry points show level
 * 3 and level 5 warnings and record that they were shown.
 */
using UnityEngine;

public class TutorialScript : MonoBehaviour {
	public PlayerScript player;
	public HudScript hud;
	
	public TextMesh WelcomeText;
	
	public GameObject bg;
	
	public AnimateTweenUsingPositionArray welcomeDialog;
	public GameObject moveDialog;
	public GameObject airstrikeDialog;
	public GameObject refillDialog;
	public GameObject tutorialCompleteDialog;
	public GameObject navigationDialogue;
	public GameObject airstrikeArrow;
	public GameObject refillArrow;
	public GameObject instructionArrow;
	
	public GameObject AimTexture;
	
	/// <summary>
	/// Each flag arms one check in Update and is cleared the first time it fires, so every step
	/// advances once.
	/// </summary>
	bool CanCHeckFingerUp;
	bool CanCheckZoom;
	bool CanCheckZoomController;
	bool CanCheckFire;
	bool CanCheckDive;
	
	public AnimateTweenUsingPositionArray FireButton;
	public AnimateTweenUsingPositionArray ZoomButton;
	
	public AnimateTweenUsingPositionArray Fire2;
	
	public AnimateTweenUsingPositionArray WarningDialogue;
	public AnimateTweenUsingPositionArray AttackDialogue;
	public AnimateTweenUsingPositionArray WarningFire;
	public AnimateTweenUsingPositionArray AttackFire;
	public GameObject Arrow1;
	public GameObject Arrow2;
	public GameObject ArrowZoom;
	public GameObject ArrowZoomOut;
	public GameObject ArrowFire;
	
	public GameObject btnAirstrike;
	public GameObject btnInVul;
	public GameObject btnMines;
	public GameObject btnHealthUp;
	public GameObject btnPowerUp;
	public GameObject ZoomDialogue;
	public GameObject ZoomInOutDialogue;
	public GameObject FireDialogue;
	public GameObject tutorial2Dialog;
	public GameObject ShootAgainDialogue;

	void Awake () {
		// Starts inactive, so Update does nothing until another object enables it.
		this.gameObject.SetActive(false);
	}
	void Update () {
		if(CanCHeckFingerUp){
			// Any mouse or touch release ends the navigation step; the zoom step follows 1.5 s
			// later.
			if(Input.GetMouseButtonUp(0)){
				CanCHeckFingerUp = false;
				navigationDialogue.SetActive(false);
				Invoke("showZoomDialogue",1.5f);
			}
		}
		
		if(CanCheckZoom){
			if(Constants.ZoomPressed){
				CanCheckZoom = false;
				
				ZoomButton.MoveToPostion(1, false);
				// The shared flag is reset so it reads false for the next check.
				Constants.ZoomPressed = false;
				ZoomDialogue.SetActive(false);
				Invoke("ShowZoomInOutDialogue",0.5f);
			}
		}
		
		if(CanCheckZoomController){
			if(Constants.ZoomControllerPressed){
				CanCheckZoomController = false;
				Constants.ZoomControllerPressed = false;
				ZoomInOutDialogue.SetActive(false);
				Invoke("ShowFireDialogue",1f);
			}
		}
		
		if(CanCheckFire){
			if(Constants.PlayerHasFired){
				CanCheckFire = false;
				Constants.PlayerHasFired = false;
				FireDialogue.SetActive(false);
				Invoke("ShowFireAgainDialogue",0.5f);
			}
		}
		
		// Whichever dragon attack starts first shows its own attack dialog, with OnPausePressed
		// passed as the move's callback.
		if(CanCheckDive){
			if(Constants.FlyingDragonAttackStart){
				CanCheckDive = false;
				Constants.FlyingDragonAttackStart = false;
				
				AttackDialogue.MoveToPostion(0, false, 0 , new System.Action(hud.OnPausePressed));
			}else if(Constants.FireDragonAttackStart){
				CanCheckDive = false;
				Constants.FireDragonAttackStart = false;
				
				AttackFire.MoveToPostion(0, false, 0 , new System.Action(hud.OnPausePressed));
			}
		}
	}
	
	void OnEnable() {
	}
	
	void OnDisable() {
	}
	void showTutorialTwo () {
		tutorial2Dialog.SetActive(true);
	}
	
	void onTutorial2DialogPressed () {
		enableAllBtns();
		tutorial2Dialog.SetActive(false);
		hud.OnResumePressed();
		
		bg.SetActive(false);
	}
	
	void ShowWelcome () {
		bg.SetActive(true);
		welcomeDialog.MoveToPostion(0, false,0,new System.Action(PauseHud));
	}
	
	void ShowWelcome1 () {
		bg.SetActive(true);
		WarningDialogue.MoveToPostion(0, false, 0 , new System.Action(hud.OnPausePressed));
	}
	
	void ShowWelcome2 () {
		bg.SetActive(true);
		WarningFire.MoveToPostion(0, false, 0 , new System.Action(hud.OnPausePressed));
	}
	
	void PauseHud () {
		hud.OnPausePressed();
	}
	
	public void OnWelcomeContinuePressed () {
		hud.OnResumePressed();
		welcomeDialog.MoveToPostion(1, false);
		bg.SetActive(false);
		disableAllBtns();
		// Sequence: the movement dialog comes 2 s later, then the navigation hint and the turn
		// toward the enemy after another 2 s.
		Invoke("showMovementDialog",2f);
	}
	
	public void showMovementDialog () {
		
		bg.SetActive(true);
		moveDialog.SetActive(true);
		hud.OnPausePressed();
	}
	
	public void OnTouchContinuePressed () {
		
		bg.SetActive(false);
		moveDialog.SetActive(false);
		player.controlScript.isMovementDisabled = false;
		hud.OnResumePressed();
		Invoke("showNavigationDialogue",2f);
		Invoke("seeAtEnemy",2f);
		
	}
	
	public void showNavigationDialogue () {
		
		navigationDialogue.SetActive(true);
		CanCHeckFingerUp = true;
		// Arrows bounce 50 units left and back every 0.2 s.
		LeanTween.moveX(Arrow1,Arrow1.transform.position.x - 50,0.2f).setLoopPingPong();
		LeanTween.moveX(Arrow2,Arrow2.transform.position.x - 50,0.2f).setLoopPingPong();
	}
	
	public void showZoomDialogue () {
		CanCheckZoom = true;
		ZoomDialogue.SetActive(true);
		ZoomButton.MoveToPostion(0, false);
		LeanTween.moveX(ArrowZoom,ArrowZoom.transform.position.x - 30,0.5f).setLoopPingPong();
	}
	
	public void ShowZoomInOutDialogue () {
		CanCheckZoomController = true;
		ZoomInOutDialogue.SetActive(true);
		LeanTween.moveY(ArrowZoomOut,ArrowZoomOut.transform.position.y - 5,0.5f).setLoopPingPong();
	}
	
	public void ShowFireDialogue () {
		CanCheckFire = true;
		FireDialogue.SetActive(true);
		Fire2.MoveToPostion(0, false);
		LeanTween.moveX(ArrowFire,ArrowFire.transform.position.x - 30,0.5f).setLoopPingPong();
	}
	
	public void ShowFireAgainDialogue () {
		ShootAgainDialogue.SetActive(true);
		hud.OnPausePressed();
	}
	
	public void onShootAgainPressed () {
		hud.onPauseNo();
		ShootAgainDialogue.SetActive(false);
	}
	
	public void OnLevel3WarningPressed () {
		bg.SetActive(false);
		// Arms the dive check and records the level 3 tutorial as shown when the warning is
		// dismissed.
		CanCheckDive = true;
		Methods.resumeGame();
		WarningDialogue.MoveToPostion(1, false);
		PreferenceManager.setLevel3TutorialShown();
	}
	
	public void OnLevel3AttackPressed () {
		Methods.resumeGame();
		AttackDialogue.MoveToPostion(1, false);
	}
	
	public void OnLevel5WarningPressed () {
		bg.SetActive(false);
		CanCheckDive = true;
		Methods.resumeGame();
		WarningFire.MoveToPostion(1, false);
		PreferenceManager.setLevel5TutorialShown();
	}
	
	public void OnLevel5AttackPressed () {
		Methods.resumeGame();
		AttackFire.MoveToPostion(1, false);
	}
	
	void seeAtEnemy () {
		player.seeAtEnemy();
	}
	
	public void spawnEnemiesForTutorial () {
		
		Invoke("useAirStrike", 5);
	}
	
	public void useAirStrike () {
	
		bg.SetActive(true);
		hud.OnPausePressed();
		airstrikeDialog.SetActive(true);
	}
	
	public void OnAirstrikeContinuePressed () {
		enableCollider(btnInVul, true);
		bg.SetActive(false);
		airstrikeDialog.SetActive(false);
		airstrikeArrow.SetActive(true);
		// setUseEstimatedTime runs these tweens on real time, so they animate even when timeScale
		// is zero.
		LeanTween.scale(btnInVul, new Vector3(1.2f, 1.2f, 1.2f), 0.2f).setLoopPingPong().setUseEstimatedTime(true);
		LeanTween.moveX(airstrikeArrow,145,0.2f).setLoopPingPong().setUseEstimatedTime(true);
	}
	
	public void OnAirStrikePressed () {
		// Undoes the highlight: cancels the pulse, restores scale 1 and locks the button again;
		// the refill step follows 8 s later.
		hud.OnResumePressed();
		airstrikeArrow.SetActive(false);
		Invoke("showRefillDialog", 8f);
		enableCollider(btnInVul, false);
		btnInVul.transform.localScale = Vector3.one;
		LeanTween.cancel(btnInVul);
	}
	
	public void showRefillDialog () {
		bg.SetActive(true);
		hud.OnPausePressed();
		refillDialog.SetActive(true);
		enableCollider(btnPowerUp,true);
	}
	
	public void OnRefillContinuePressed () {
		enableCollider(btnPowerUp,true);
		bg.SetActive(false);
		refillDialog.SetActive(false);
		refillArrow.SetActive(true);
		LeanTween.scale(btnPowerUp, new Vector3(1.2f, 1.2f, 1.2f), 0.2f).setLoopPingPong().setUseEstimatedTime(true);
		LeanTween.moveX(refillArrow,225,0.2f).setLoopPingPong().setUseEstimatedTime(true);
	}
	
	public void OnRefillPressed () {
		// Same teardown for the refill button; the instruction arrow follows 10 s later.
		LeanTween.cancel(btnPowerUp);
		btnPowerUp.transform.localScale = Vector3.one;
		enableCollider(btnPowerUp,false);
		hud.OnResumePressed();
		refillArrow.SetActive(false);
		Invoke("showInsctructionDialog",10);
	}
	
	public void showInsctructionDialog () {
		EnemySpawnManager enemySpawnManager = GameObject.FindGameObjectWithTag("SpawnManager").GetComponent<EnemySpawnManager>();
		instructionArrow.SetActive(true);
		LeanTween.moveX(instructionArrow,-100,0.2f).setLoopPingPong().setUseEstimatedTime(true);
		hud.OnPausePressed();
	}
	
	public void OnRojerThat () {
		hud.OnResumePressed();
		instructionArrow.SetActive(false);
		Invoke("showTutorialCompleteDialog", 3);
	}
	
	public void showTutorialCompleteDialog () {
		bg.SetActive(true);
		// Completion is saved as soon as the dialog appears, before the player presses continue.
		PreferenceManager.setGameTutorialShown();
		hud.OnPausePressed();
		tutorialCompleteDialog.SetActive(true);
	}
	
	public void onTutorialContinuePressed () {
		bg.SetActive(false);
		hud.OnResumePressed();
		tutorialCompleteDialog.SetActive(false);
		// Deactivating this object stops Update; the buttons are unlocked afterwards.
		this.gameObject.SetActive(false);
		enableAllBtns();
	}
	
	void disableAllBtns () {
	}
	
	public void enableAllBtns () {
		
		enableCollider(btnInVul,true);
		enableCollider(btnHealthUp,true);
		enableCollider(btnPowerUp,true);
	}
	
	void enableCollider (GameObject btn,bool enable) {
		// Needs a Collider on btn, since a missing one makes GetComponent return null and this
		// line throw.
		btn.GetComponent<Collider>().enabled = enable;
	}
}
