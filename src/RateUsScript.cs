/*
 * After 0.2 s, registers its tween component with the main menu. On return from gameplay past
 * level 5 with no rating recorded, it shows the prompt after 3 s on alternate qualifying visits.
 * Each button restores menu input and goes back; Yes also opens the store page and grants 30
 * coins.
 */
using System.Collections;
using UnityEngine;

public class RateUsScript : MonoBehaviour
{
	public AnimateTweenUsingPositionArray self;

	private MainMenuManager menu;

	private IEnumerator Start()
	{
		yield return new WaitForSeconds(0.2f);
		menu = SingeltonBase<MainMenuManager>.Instance;
		menu.RateUs = base.GetComponent<AnimateTweenUsingPositionArray>();
		if (Constants.isComingFromGameplay && !PreferenceManager.HasRatedUs && PreferenceManager.getLatestLevel() > 5)
		{
			// A counter of 0 shows the prompt, 1 skips it, 2 shows it, and so on.
			if (Constants.ShouldRateUsShow % 2 == 0)
			{
				Invoke("ShowRateUsScreen", 3f);
			}
			Constants.ShouldRateUsShow++;
		}
	}

	public void ShowRateUsScreen()
	{
		menu.onRateUs();
		GetComponent<AudioSource>().Play();
	}

	public void OnYes()
	{
		menu.SetIgnoreInput(false);
		Application.OpenURL("market://details?id=com.minolin.frontline.alienshooter");
		PreferenceManager.HasRatedUs = true;
		Constants.incrementPlayerCoins(30);
		menu.OnBackButtonPressed();
	}

	public void OnMayBe()
	{
		menu.SetIgnoreInput(false);
		menu.OnBackButtonPressed();
	}

	public void OnDontShow()
	{
		menu.SetIgnoreInput(false);
		PreferenceManager.HasRatedUs = true;
		menu.OnBackButtonPressed();
	}
}
