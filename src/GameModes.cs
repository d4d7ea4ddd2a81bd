/*
 * Builds the episode selection list. Start waits 0.2 s, hands this object's tween component to
 * MainMenuManager and then runs Initializer. Initializer creates one panel per episode in the
 * level manager's episode data. It widens the scroll content for each panel and wires each button
 * to OnEpisode with a 1-based episode number. It then unlocks every panel whose episode's
 * LevelToUnlockEpisode is at most the stored latest level.
 */
using UnityEngine;
using System.Collections;
using System;
using Sniper3D.LevelWindow;

public class GameModes : MonoBehaviour {

	public int numOfEpisodes = 1;
	public UnityEngine.Object EpisodePanelPrefab;
	public GameObject ContentPanel;

	Sniper3DLevelManager _LevelScreenManager;

	public void Initializer()
	{
		_LevelScreenManager = FindObjectOfType<Sniper3DLevelManager>();
		numOfEpisodes = _LevelScreenManager._EpisodeInfo._EpisodeData.Length;
		for(int i=1; i<=numOfEpisodes;i++)
		{
			// The content grows by 320 per episode, so 3 episodes add 960 to its width.
			ContentPanel.GetComponent<RectTransform>().sizeDelta = new Vector2(ContentPanel.GetComponent<RectTransform>().rect.width+320f,ContentPanel.GetComponent<RectTransform>().rect.height);
			GameObject EpisodePanel = (GameObject) Instantiate(EpisodePanelPrefab, Vector3.one, Quaternion.identity);
			EpisodePanel.transform.parent = ContentPanel.transform;
			EpisodePanel.GetComponent<RectTransform>().localScale = Vector3.one;
			// The loop variable is copied so that each listener captures its own episode number.
			int Ep = i;
			EpisodePanel.GetComponentInChildren<UnityEngine.UI.Button>().onClick.AddListener(()=>OnEpisode(Ep));
			EpisodePanel.GetComponent<EpisodePanelData>().initialize(Ep);
		}
		int latestLevel = PreferenceManager.getLatestLevel();
		// Panel j is paired with episode data j by child order, so the panels must be found under
		// this object in creation order.
		EpisodePanelData[] _EpisodePanels = GetComponentsInChildren<EpisodePanelData>();
		for(int j=0;j<_EpisodePanels.Length;j++)
		{
			if(_LevelScreenManager._EpisodeInfo._EpisodeData[j].LevelToUnlockEpisode<=latestLevel)
			{
			_EpisodePanels[j].UnlockEpisode();
			}
		}
	}





	MainMenuManager menuScript; 
	public int panelSizeForContent=320;

	public int Modes=0;

	// Use this for initialization
	IEnumerator Start () 
	{
		// The menu lookup and Initializer run only after this delay.
		yield return new WaitForSeconds(0.2f);
		menuScript = MainMenuManager.Instance;
		menuScript.LevelModes= GetComponent<AnimateTweenUsingPositionArray>();
		Initializer();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void OnTraining()
	{
	}

	public void OnCampaign()
	{
	}

	public void OnSurvival()
	{
	}

	public void OnEpisode1()
	{
	}

	public void OnEpisode()
	{
	}

	/// <summary>
	/// OnEpisode builds the level panel for the 1-based episode and then passes the same number to
	/// the menu.
	/// </summary>
	public void OnEpisode(int EpNum)
	{
		_LevelScreenManager.GenerateLevelsPanelForEpisode(EpNum);
		menuScript.OnEpisode(EpNum);
	}
}
