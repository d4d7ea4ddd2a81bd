using System;
using UnityEngine;
using Xunit;

// What the mission tests share: typed commands, object lookups, frames until a condition, and a player's progress.
public static class Play
{
	public static string Run(string line) { return HostRunner.Command(line); }

	public static GameObject Obj(string name)
	{
		foreach (GameObject go in Engine.Objects())
			if (go.name == name) return go;
		return null;
	}

	public static bool Shown(string name) { GameObject go = Obj(name); return go != null && go.activeInHierarchy; }

	public static void Until(Func<bool> done, int maxFrames = 3000)
	{
		for (int i = 0; i < maxFrames && !done(); i++) Run("frames 1");
		Assert.True(done(), "timed out");
	}

	// Writes the progress a player brings: the latest level won and whether the gameplay tutorials are done.
	public static void Progress(string prefs, int latest, bool tutorialsDone)
	{
		PlayerPrefs.FilePath = prefs;
		PlayerPrefs.Reload();
		PreferenceManager.setLatestLevel(latest);
		Sniper3DTutorialPreferenceManager.SetHasBeenThroughGamePlayTutorial(tutorialsDone);
		Sniper3DTutorialPreferenceManager.SetHasBeenThroughGamePlayTutorial2(tutorialsDone);
		Sniper3DTutorialPreferenceManager.SetHasBeenThroughGamePlayTutorial3(tutorialsDone);
		Sniper3DTutorialPreferenceManager.SetHasBeenThroughSquadChangeTutorial(tutorialsDone);
		PlayerPrefs.Save();
	}
}
