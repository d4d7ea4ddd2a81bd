/*
 * Turns the position of a zoom control into MouseLook.zoomLevel. ButtonDown and ButtonUp switch
 * look.isZoomSlider on and off, and ButtonUp also stops the zoom sound. Each update method
 * recomputes the zoom from local y, plays the zoom sound on a large enough change and pauses it on
 * none. During the tutorial levels it also forces the fire button once a threshold is reached.
 */
using UnityEngine;

public class ScopeZoomScript : MonoBehaviour
{
	public float lowZRot;

	/// <summary>
	/// Used as the divisor for the control's y position in both update methods, and as the z-angle
	/// threshold in UpdateZoomLevel.
	/// </summary>
	public float topZRot = 60f;

	public float lowPos;

	private float topYPos = 100f;

	public float rotTol = 1f;

	public MouseLook look;

	public int TimesZoomed = 1;

	public bool ZoomInLogged;

	private float prevZoomLevel;

	public void ButtonUp()
	{
		look.isZoomSlider = false;
		if (SoundManager.GetInstance())
		{
			SoundManager.GetInstance().StopSound(SoundManager.Sound.ZOOMIN);
		}
	}

	public void ButtonDown()
	{
		Constants.ZoomControllerPressed = true;
		look.isZoomSlider = true;
	}

	public void UpdateZoomLevelStraight()
	{
		prevZoomLevel = look.zoomLevel;
		// With topZRot 60, y = 0 gives 1, y = 30 gives 0.5 and y = 60 gives 0.
		look.zoomLevel = 1f - base.transform.localPosition.y / topZRot;
		// Any change above 0.0005 in either direction plays the sound, no change at all pauses it,
		// and smaller changes leave it as it is.
		if (SoundManager.GetInstance() && Mathf.Abs(prevZoomLevel - look.zoomLevel) > 0.0005f)
		{
			SoundManager.GetInstance().Play(SoundManager.Sound.ZOOMIN);
		}
		else if (Mathf.Abs(prevZoomLevel - look.zoomLevel) == 0f && SoundManager.GetInstance())
		{
			SoundManager.GetInstance().ZoomIn.Pause();
		}
		if (Constants.Selected_Level == Sniper3DGameplayTutorialManager.ZoomInShootTutorialNum && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial2())
		{
			if (base.transform.localPosition.y >= topZRot && !Object.FindObjectOfType<Sniper3DGameplayTutorialManager>().FireButton.gameObject.activeInHierarchy)
			{
				Object.FindObjectOfType<Sniper3DGameplayTutorialManager>().ForceFireButton();
			}
		}
		else if (Constants.Selected_Level == Sniper3DGameplayTutorialManager.SlowMoTutorialNum && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial3())
		{
			// The threshold here is lower: 60 / 1.5 = 40.
			if (base.transform.localPosition.y > topZRot / 1.5f && !Object.FindObjectOfType<Sniper3DGameplayTutorialManager>().FireButton.gameObject.activeInHierarchy)
			{
				Object.FindObjectOfType<Sniper3DGameplayTutorialManager>().ForceFireButton();
			}
		}
		if ((Constants.Selected_Level == Sniper3DGameplayTutorialManager.SlowMoTutorialNum && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial3()) || (Constants.Selected_Level == Sniper3DGameplayTutorialManager.ZoomInShootTutorialNum && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial2()) || (Constants.Selected_Level == 5 && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughSquadChangeTutorial()))
		{
			// Logs at most once until ZoomInLogged is cleared, then bumps the counter and hands
			// this instance to MouseLook.
			if (!ZoomInLogged)
			{
				SingeltonBase<GAManager>.Instance.LogDesignEvent("Mission" + Constants.Selected_Level + ":Tutorial:Zoom2:" + TimesZoomed);
				TimesZoomed++;
				Object.FindObjectOfType<MouseLook>().szs = this;
				ZoomInLogged = true;
			}
		}
	}

	public void UpdateZoomLevel()
	{
		prevZoomLevel = look.zoomLevel;
		look.zoomLevel = base.transform.localPosition.y / topZRot;
		// Only a drop in zoom level larger than 0.0005 plays the sound here.
		if (SoundManager.GetInstance() && prevZoomLevel - look.zoomLevel > 0.0005f)
		{
			SoundManager.GetInstance().Play(SoundManager.Sound.ZOOMIN);
		}
		else if (prevZoomLevel - look.zoomLevel == 0f && SoundManager.GetInstance())
		{
			SoundManager.GetInstance().ZoomIn.Pause();
		}
		if (Constants.Selected_Level == Sniper3DGameplayTutorialManager.ZoomInShootTutorialNum && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial2())
		{
			// eulerAngles.z runs from 0 to 360, so with the default topZRot this fires whenever
			// the angle is below 30.
			if (base.transform.localRotation.eulerAngles.z < topZRot * 0.5f)
			{
				Object.FindObjectOfType<Sniper3DGameplayTutorialManager>().ForceFireButton();
			}
		}
	}
}
