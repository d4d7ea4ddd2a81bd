/*
 * Fills the mission panel on Start. It shows the cleared count out of the campaign or training
 * total, tweens the progress bar's X scale to that fraction over 1 s, and then shows the message
 * and cash reward of the first level in the chosen level info.
 */
using UnityEngine;
using Sniper3D.LevelWindow;

public class GameModeMissionDetails : MonoBehaviour
{
	public Sniper3DLevelInfo _LevelInfo;
	public Sniper3DLevelInfo _TrainingLevelInfo;
	Sniper3DLevelData LevelToPlay;

	public int TotalCampaignLevels=19;
	public int TotalTrainingLevels=4;

	public Sniper3DLevelManager sniperLevelManager;
	public bool isTraining;
	public TextMesh Missions;
	public TextMesh levelDetail;
	public TextMesh reward;
	public GameObject LevelsBar;

	int LevelsCleared = 0;
	int LatestLevel;
	// Use this for initialization
	void Start ()
	{
		LatestLevel = sniperLevelManager.GetLatestLevel ();
		// Cleared levels are counted as the latest level minus 2. For example, a latest level of 5
		// shows "3/19", and the bar scales to about 0.16.
		LevelsCleared = LatestLevel - 2;
		if(isTraining)
		{
			// Training progress uses ServerPreference.GetTP() with the same minus-two offset.
			Missions.text = (ServerPreference.GetTP() - 2) + "/" + TotalTrainingLevels;
			LeanTween.scaleX(LevelsBar.gameObject,((float)(ServerPreference.GetTP() - 2)/TotalTrainingLevels),1f);
		}
		else if(!isTraining)
		{
			Missions.text = LevelsCleared + "/" + TotalCampaignLevels;
			LeanTween.scaleX(LevelsBar.gameObject,((float)LevelsCleared/TotalCampaignLevels),1f);
		}
		// This always uses entry 0, whichever mode is selected.
		LevelToPlay = (isTraining ? _TrainingLevelInfo : _LevelInfo)._LevelData[0];
		levelDetail.text = Constants.ResolveTextSize(LevelToPlay.Message1, 25);
		reward.text = LevelToPlay.CashCost.ToString();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
