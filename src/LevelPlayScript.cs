using UnityEngine;

public class LevelPlayScript : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	// The store opened from the level list plays as this pane's Play does.
	void OnEnable()
	{
		NewStoreScript.OnStorePlayPressed += OnLevelPlay;
	}

	void OnDisable()
	{
		NewStoreScript.OnStorePlayPressed -= OnLevelPlay;
	}


	/// <summary>
	/// Called from the pane [in build any level.]
	/// </summary>
	public void OnLevelPlay()
	{
		// Energy is checked and spent before the scene loads. With too little, the energy panel
		// opens instead.
		bool canPlayLevel = EnergyManager.HasEnoughEnergyToPlay ();
				if (canPlayLevel) {
						EnergyManager.UseEnergy ();	
						SingeltonBase<GAManager>.Instance.LogDesignEvent("Level"+Constants.Selected_Level);
						if (Constants.IsLevelSelected) {
								// Scene names are zero-based, so selected level 3 loads Level2 (of the selected type).
								SwitchScreenScript.Target = Constants.LevelType == Sniper3D.LevelWindow.Sniper3DLevelWindow.LevelType.Survival.ToString () ? "SurvivalLevel" : Constants.LevelType + (Constants.Selected_Level - 1);
						} else {
								// With no level picked, the next one is played. A latest level of
								// 4 gives Selected_Level 5 and scene Level4.
								Constants.Selected_Level = PreferenceManager.getLatestLevel () + 1;
								SwitchScreenScript.Target = "Level" + (PreferenceManager.getLatestLevel ());
								Object.FindObjectOfType<Sniper3DLevelManager> ().OnLevelWindowClicked ();
						}


						Application.LoadLevel ("LoadingScene");
				} else {
						MainMenuManager.Instance.OnEnergyPressed ();
				}
	}
}
