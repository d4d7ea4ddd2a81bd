using UnityEngine;

/// <summary>
/// The main menu's tutorial guides: the swipe through the guns in the store. DisableAll hides them once
/// the player moves on.
/// </summary>
public class Sniper3DMenuTutorialManager : MonoBehaviour
{
	public GameObject weaponSwipeGuide;

	public void DisableAll()
	{
		weaponSwipeGuide.SetActive(false);
	}

	public void ForceWeaponSwipe()
	{
		DisableAll();
		weaponSwipeGuide.SetActive(true);
	}
}
