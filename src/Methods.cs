using System.Collections;
using UnityEngine;

/// <summary>
/// Global helpers: pause state, the pause-aware wait, sound and music gates, random numbers and the player.
/// </summary>
public static class Methods
{
	public static bool isPausedVar = false;

	/// <summary>
	/// The gates read and write the saved settings, so they hold across launches.
	/// </summary>
	public static bool isSoundEnabled
	{
		get { return PreferenceManager.getSoundStatus(); }
		set { PreferenceManager.setSoundStatus(value); }
	}

	public static bool isMusicEnabled
	{
		get { return PreferenceManager.getMusicStatus(); }
		set { PreferenceManager.setMusicStatus(value); }
	}

	public static bool isPaused()
	{
		return isPausedVar;
	}

	public static void pauseGame()
	{
		isPausedVar = true;
		Time.timeScale = 0;
	}

	public static void resumeGame()
	{
		isPausedVar = false;
		Time.timeScale = 1;
	}

	/// <summary>
	/// yield return Methods._sync(this) waits as long as the game is paused.
	/// </summary>
	public static Coroutine _sync(MonoBehaviour mono)
	{
		return mono.StartCoroutine(waitWhilePaused());
	}

	static IEnumerator waitWhilePaused()
	{
		while (isPausedVar)
			yield return null;
	}

	public static void playSound(AudioSource source)
	{
		if (source != null && isSoundEnabled)
			source.Play();
	}

	public static void stopSound(AudioSource source)
	{
		if (source != null)
			source.Stop();
	}

	public static void playMusic(AudioSource source)
	{
		if (source != null && isMusicEnabled)
			source.Play();
	}

	public static void stopMusic(AudioSource source)
	{
		if (source != null)
			source.Stop();
	}

	/// <summary>
	/// min inclusive, max exclusive.
	/// </summary>
	public static int getRandomNumber(int min, int max)
	{
		return Random.Range(min, max);
	}

	public static GameObject getPlayer()
	{
		return GameObject.FindGameObjectWithTag("Player");
	}

	public static int calculateSum(int[] values)
	{
		int sum = 0;
		for (int i = 0; i < values.Length; i++)
			sum += values[i];
		return sum;
	}
}
