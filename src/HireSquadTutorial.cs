using UnityEngine;

/// <summary>
/// Guides the first squad hire: open the squad, pick a member, then play. Each step shows its own guide
/// and hides the others.
/// </summary>
public class HireSquadTutorial : MonoBehaviour
{
	public GameObject squadClickGuide;
	public GameObject memberSelectionGuide;
	public GameObject playGuide;

	public void DisableAll()
	{
		squadClickGuide.SetActive(false);
		memberSelectionGuide.SetActive(false);
		playGuide.SetActive(false);
	}

	void Show(GameObject step)
	{
		DisableAll();
		step.SetActive(true);
	}

	public void enforceSquadClick()
	{
		Show(squadClickGuide);
	}

	public void EnforceSquadMemberSelection()
	{
		Show(memberSelectionGuide);
	}

	public void enforcePlay()
	{
		Show(playGuide);
	}
}
