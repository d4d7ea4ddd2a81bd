/*
 * Moves the player to a start marker picked by mission type. It starts movement and enemy spawning
 * when asked. It also reacts to the static level-complete and continue events by turning player
 * control off and back on.
 */
using UnityEngine;

public class LevelSwitchHandler : MonoBehaviour {

	public PlayerScript player;
	public HudScript hud;
	public Transform[] SADstartingPos;
	public Transform[] PABstartingPos;
	public EnemySpawnManager levelSpawnManager;
	public LevelData lvlData;
	private int posNumber;
	private Transform currentStartPos;

	/// <summary>
	/// Handlers are added here and removed in OnDisable so that a disabled or destroyed handler
	/// never stays on the static events.
	/// </summary>
	void OnEnable(){

		if(LMC.isTestMode){

		}

		EnemySpawnManager.OnLevelCompleted += OnLevelComplete;
		LevelCompleteFailScript.OnContinuePressed += onContinuePressed;
	}

	void OnDisable(){

		EnemySpawnManager.OnLevelCompleted -= OnLevelComplete;
		LevelCompleteFailScript.OnContinuePressed -= onContinuePressed;
	}

	void Start () {
		setStartingPosition();
	}

	public void setStartingPosition(){
		// The mission type comes from LMC.currentLevelData, but the array index comes from the
		// lvlData field. Any other type leaves the player and currentStartPos unchanged.
		switch (LMC.currentLevelData.missionType) {
		case LevelData.MissionType.StandAndDeliver:
			posNumber = lvlData.SADLevelPosition;
			currentStartPos = SADstartingPos[posNumber];
			player.transform.position = currentStartPos.transform.position;
			player.transform.eulerAngles = currentStartPos.transform.eulerAngles;
			break;
		case LevelData.MissionType.PointAtoB:
			posNumber = lvlData.PABLevelPosition;
			currentStartPos = PABstartingPos[posNumber];
			player.transform.position = currentStartPos.transform.position;
			player.transform.eulerAngles = currentStartPos.transform.eulerAngles;
			break;
		default :
			break;
		}
	}

	/// <summary>
	/// Uses the currentStartPos that setStartingPosition stored, which Start sets up before this
	/// call.
	/// </summary>
	public void startMovement(){
		player.directStart (currentStartPos.transform.position);
		levelSpawnManager.startSpawning ();
	}
	
	void Update () {
	
	}

	public void OnLevelComplete(){
		player.hideGuns();
		PreferenceManager.setLevelNumber(Constants.Selected_Level);
		player.controlScript.enabled = false;
		hud.lvlComplete ();
	}

	public void onContinuePressed(){
		Constants.reset();
		currentStartPos.gameObject.SetActive(false);
		player.controlScript.enabled=true;
	}
}
