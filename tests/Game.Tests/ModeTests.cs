using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

// The other mission types (J34-J39), each played from the start through the host's typed commands, then the rules
// they rest on (spawning, waves, escape, the chase's triggers).
public class ModeTests : IDisposable
{
	readonly string dir = Path.Combine(Path.GetTempPath(), "mode-tests-" + Guid.NewGuid().ToString("N"));
	readonly ITestOutputHelper log;

	public ModeTests(ITestOutputHelper log)
	{
		this.log = log;
		Directory.CreateDirectory(dir);
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		GameServer.Start(port, Path.Combine(dir, "server.json"));
		Environment.SetEnvironmentVariable("GAME_SERVER", "127.0.0.1:" + port);
	}

	public void Dispose()
	{
		GameServer.Stop();
		Directory.Delete(dir, true);
	}

	static string Run(string line) { return HostRunner.Command(line); }

	static GameObject Obj(string name)
	{
		foreach (GameObject go in Engine.Objects())
			if (go.name == name) return go;
		return null;
	}

	static bool Shown(string name) { GameObject go = Obj(name); return go != null && go.activeInHierarchy; }

	static void Until(Func<bool> done, int maxFrames = 3000)
	{
		for (int i = 0; i < maxFrames && !done(); i++) Run("frames 1");
		Assert.True(done(), "timed out");
	}

	// Boots with a fresh account whose latest level is `latest`: the menu's Play plays scene "Level<latest>".
	void StartLevel(int latest)
	{
		string prefs = Path.Combine(dir, "prefs.json");
		PlayerPrefs.FilePath = prefs;
		PlayerPrefs.Reload();
		PreferenceManager.setLatestLevel(latest);
		Sniper3DTutorialPreferenceManager.SetHasBeenThroughGamePlayTutorial(true);
		Sniper3DTutorialPreferenceManager.SetHasBeenThroughGamePlayTutorial2(true);
		Sniper3DTutorialPreferenceManager.SetHasBeenThroughGamePlayTutorial3(true);
		Sniper3DTutorialPreferenceManager.SetHasBeenThroughSquadChangeTutorial(true);
		PlayerPrefs.Save();
		HostRunner.Boot(prefs);
		Until(() => Application.loadedLevelName == "Menu" || (Obj("RegisterScreen") && Obj("RegisterScreen").transform.localPosition == Vector3.zero));
		if (Application.loadedLevelName != "Menu")
		{
			Run("frames 40");
			Run("type Modes" + latest);
			Run("click ConfirmButton");
			Until(() => Application.loadedLevelName == "Menu");
		}
		Run("frames 60");
		Run("click LevelPlayButton");
		Until(() => Application.loadedLevelName == "Level" + latest && Shown("Begin"));
		Run("frames 20");
		Run("click Begin");
		Run("frames 5");
	}

	// The player turns the camera onto the target's head (what dragging does) and fires.
	static void ShootAt(GameObject target)
	{
		MouseLook look = UnityEngine.Object.FindObjectOfType<MouseLook>();
		look.transform.LookAt(target.transform.Find("head").position);
		Run("key Space");
		Run("frames 30");
	}

	bool Won() { return Shown("WinTitle"); }
	bool Failed() { return Shown("LoseTitle"); }

	[Fact]
	public void Explore_SAD()
	{
		StartLevel(20);
		for (int i = 0; i < 40; i++)
		{
			Run("frames 50");
			log.WriteLine(i + " remaining " + LMC.g_enemyUnitsRemaining + " spawned " + Constants.totalSpawn + " player " + GameObject.FindWithTag("Player").transform.position + " heli " + (Obj("Heli") ? Obj("Heli").transform.position.ToString() : "-"));
		}
		log.WriteLine(Run("screen"));
	}
}
