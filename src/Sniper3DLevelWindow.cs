using UnityEngine;
using UnityEngine.UI;

namespace Sniper3D.LevelWindow
{
	/// <summary>
	/// One level's window in the episode's level list. Clicking an unlocked window selects its level and its type:
	/// the menu plays scene Type + (LevelNumber - 1), or SurvivalLevel.
	/// </summary>
	public class Sniper3DLevelWindow : MonoBehaviour
	{
		public enum LevelType
		{
			Level,
			Survival,
			TrainingLevel
		}

		public Text Title;
		public GameObject LockedPanel;
		public int LevelNumber;
		public bool isLocked;
		public LevelType Type;

		public void Initialize(int levelNumber, LevelType type, Sniper3DLevelData data, bool locked)
		{
			LevelNumber = levelNumber;
			Type = type;
			isLocked = locked;
			Title.text = data.Title;
			LockedPanel.SetActive(locked);
			GetComponent<Button>().onClick.AddListener(OnSelect);
		}

		public void OnSelect()
		{
			if (!isLocked)
				FindObjectOfType<Sniper3DLevelManager>().LevelSelected(LevelNumber - 1, Type);
		}
	}
}
