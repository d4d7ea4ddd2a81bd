using System.Collections.Generic;
using UnityEngine;
using Sniper3D.LevelWindow;

/// <summary>
/// The menu's level screen: builds the level windows of an episode, hides locked ones, scrolls to the
/// newest level and selects the level to play. It sits on the level screen's panel and gives the menu
/// manager that panel, as the other menu panels do.
/// </summary>
public class Sniper3DLevelManager : MonoBehaviour
{
	public Sniper3dEpisodeInfo _EpisodeInfo;
	public GameObject LevelWindowPrefab;
	public RectTransform LevelsContent;
	public float panelSizeForContent = 320f;

	private List<Sniper3DLevelWindow> _Windows = new List<Sniper3DLevelWindow>();

	void Start()
	{
		MainMenuManager.Instance.LevelsEpisode = GetComponent<AnimateTweenUsingPositionArray>();
	}

	/// <summary>
	/// EpNum is 1-based. Levels are numbered on from the episodes of the same type before it; a level is
	/// locked while it is beyond the one after the latest level.
	/// </summary>
	public void GenerateLevelsPanelForEpisode(int EpNum)
	{
		foreach (Sniper3DLevelWindow window in _Windows)
			Destroy(window.gameObject);
		_Windows.Clear();

		int firstLevel = 1;
		Sniper3DLevelWindow.LevelType type = _EpisodeInfo._EpisodeData[EpNum - 1].LevelType;
		for (int e = 0; e < EpNum - 1; e++)
			if (_EpisodeInfo._EpisodeData[e].LevelType == type)
				firstLevel += _EpisodeInfo._EpisodeData[e]._LevelData.Length;
		Sniper3DLevelData[] levels = _EpisodeInfo._EpisodeData[EpNum - 1]._LevelData;
		int latestLevel = GetLatestLevel();
		for (int i = 0; i < levels.Length; i++)
		{
			int levelNumber = firstLevel + i;
			GameObject go = (GameObject)Instantiate(LevelWindowPrefab);
			go.name = type + "Window" + levelNumber;
			go.transform.SetParent(LevelsContent, false);
			Sniper3DLevelWindow window = go.GetComponent<Sniper3DLevelWindow>();
			window.Initialize(levelNumber, type, levels[i], levelNumber > latestLevel + 1);
			_Windows.Add(window);
		}
	}

	public void AvoidLockedLevelShow()
	{
		foreach (Sniper3DLevelWindow window in _Windows)
			window.gameObject.SetActive(!window.isLocked);
	}

	public void ScrollToCurrent()
	{
		int current = 0;
		for (int i = 0; i < _Windows.Count; i++)
		{
			if (!_Windows[i].isLocked)
				current = i;
		}
		LevelsContent.anchoredPosition = new Vector2(-current * panelSizeForContent, LevelsContent.anchoredPosition.y);
	}

	/// <summary>
	/// i is 0-based: LevelSelected(0) picks level 1, which plays scene Level0 (TrainingLevel0 for a training level).
	/// </summary>
	public void LevelSelected(int i, Sniper3DLevelWindow.LevelType type = Sniper3DLevelWindow.LevelType.Level)
	{
		Constants.IsLevelSelected = true;
		Constants.Selected_Level = i + 1;
		Constants.LevelType = type.ToString();
	}

	/// <summary>
	/// The level pane plays the next level, a campaign level.
	/// </summary>
	public void OnLevelWindowClicked()
	{
		Constants.LevelType = Sniper3DLevelWindow.LevelType.Level.ToString();
	}

	public int GetLatestLevel()
	{
		return PreferenceManager.getLatestLevel();
	}
}
