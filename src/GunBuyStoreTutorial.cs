using UnityEngine;

/// <summary>
/// Guides the first gun purchase in the store: welcome, select the gun, buy, confirm, equip, then play.
/// Each step shows its own guide and hides the others.
/// </summary>
public class GunBuyStoreTutorial : MonoBehaviour
{
	public GameObject welcomeDialogue;
	public GameObject gunSelectionGuide;
	public GameObject gunBuyGuide;
	public GameObject gunBuyConfirmationGuide;
	public GameObject gunEquipGuide;
	public GameObject playGuide;

	public void DisableAll()
	{
		welcomeDialogue.SetActive(false);
		gunSelectionGuide.SetActive(false);
		gunBuyGuide.SetActive(false);
		gunBuyConfirmationGuide.SetActive(false);
		gunEquipGuide.SetActive(false);
		playGuide.SetActive(false);
	}

	void Show(GameObject step)
	{
		DisableAll();
		step.SetActive(true);
	}

	public void enforceWelcomeDialogue()
	{
		Show(welcomeDialogue);
	}

	public void EnforceGunSelection()
	{
		Show(gunSelectionGuide);
	}

	public void EnforceGunBuy()
	{
		Show(gunBuyGuide);
	}

	public void EnforceGunBuyConfirmation()
	{
		Show(gunBuyConfirmationGuide);
	}

	public void EnforceGunEquip()
	{
		Show(gunEquipGuide);
	}

	public void enforcePlay()
	{
		Show(playGuide);
	}
}
