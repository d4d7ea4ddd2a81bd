// Stands in for the CameraFade script: it holds whether the camera view is faded to black and over what time, nothing is drawn.
using UnityEngine;

public class CameraFade : MonoBehaviour
{
	public float fadeTime = 1f;
	public bool isFadedOut;

	public void FadeOut(float time)
	{
		fadeTime = time;
		isFadedOut = true;
	}

	public void FadeIn(float time)
	{
		fadeTime = time;
		isFadedOut = false;
	}

	// Fades the view in over the set time.
	public void Fade()
	{
		FadeIn(fadeTime);
	}
}
