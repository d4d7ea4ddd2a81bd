using UnityEngine;
using UnityEngine.UI;

namespace Sniper3D.LevelWindow
{
	/// <summary>
	/// One level's window in the episode's level list. Clicking an unlocked window selects its level.
	/// </summary>
	public class Sniper3DLevelWindow : MonoBehaviour
	{
		public enum LevelType
		{
			Level,
			Survival
		}

		public Text Title;
		public GameObject LockedPanel;
		public int LevelNumber;
		public bool isLocked;

		public void Initialize(int levelNumber, Sniper3DLevelData data, bool locked)
		{
			LevelNumber = levelNumber;
			isLocked = locked;
			Title.text = data.Title;
			LockedPanel.SetActive(locked);
			GetComponent<Button>().onClick.AddListener(OnSelect);
		}

		public void OnSelect()
		{
			if (!isLocked)
				FindObjectOfType<Sniper3DLevelManager>().LevelSelected(LevelNumber - 1);
		}
	}
}
