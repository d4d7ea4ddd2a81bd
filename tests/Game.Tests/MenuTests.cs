/*
 * Drives the game's menu through the host, as a player would, and asserts what it shows and
 * stores. MenuRun boots from the start to the menu with a new gang and turns host commands into
 * checks: it decides whether a panel is shown from its position and reads texts by object name.
 * MenuTests builds each case on it with a LocalServer and a temporary prefs file per test,
 * sometimes setting GameServer.State or local values first. The cases cover the top bar, episodes
 * and levels, energy and health refills, notices on quit, the squad, level-up, rate-us, sound and
 * cross-promotion.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Boots from the start to the menu with a new gang; what the menu and store tests share.
public static class MenuRun
{
	/// <summary>
	/// The boot uses the given prefs file, and beforeMenu runs after the boot but before
	/// registration. Lines sent as "type" fill the open on-screen keyboard, and "click
	/// ConfirmButton" registers the gang. The method returns once the Menu scene is loaded and 80
	/// more frames have passed.
	/// </summary>
	public static void ToMenu(string prefs, Action beforeMenu = null, string gang = "Wolves")
	{
		HostRunner.Boot(prefs);
		if (beforeMenu != null) beforeMenu();
		// Registration waits until the register screen has tweened into its in position.
		LocalServer.Until(() => GameObject.Find("RegisterScreen") != null && GameObject.Find("RegisterScreen").transform.localPosition == Vector3.zero);
		HostRunner.Command("frames 40");
		HostRunner.Command("type " + gang);
		HostRunner.Command("click ConfirmButton");
		LocalServer.Until(() => Application.loadedLevelName == "Menu");
		// The 80 frames let the menu's panels finish their tweens, because Shown tests for the
		// final position.
		HostRunner.Command("frames 80");
	}

	// A panel is on screen once its tween has brought it to its in position.
	public static bool Shown(string name)
	{
		// A missing object, or one still mid-tween or parked elsewhere, counts as not shown.
		GameObject go = GameObject.Find(name);
		return go != null && go.transform.localPosition == Vector3.zero;
	}

	public static string Text(string name) { return GameObject.Find(name).GetComponent<Text>().text; }

	public static string Mesh(string name) { return GameObject.Find(name).GetComponent<TextMesh>().text; }

	/// <summary>
	/// Unlike Shown, this asks only that Find returns the object, whatever its position.
	/// </summary>
	public static bool Active(string name) { return GameObject.Find(name) != null; }

	// From the main menu, Play opens the episodes and the n-th episode its level list, with its Play and Store.
	public static string Episode(int n) { return Do("click PlayButton", "frames 60", "click EpisodePanel(Clone) " + n, "frames 60"); }

	/// <summary>
	/// The printed output of every command is joined in order, so callers can search it for calls
	/// such as "appExit(" or "ShowLeaderboardUI".
	/// </summary>
	public static string Do(params string[] lines)
	{
		string output = "";
		foreach (string line in lines)
			output += HostRunner.Command(line);
		return output;
	}
}

// The menu (top bar, episodes and levels, refills, squad, level-up, settings, cross-promotion) through the host, and the rules they rest on.
public class MenuTests : IDisposable
{
	readonly LocalServer server = new LocalServer();
	readonly string prefs = Path.GetTempFileName();

	public void Dispose()
	{
		server.Dispose();
		File.Delete(prefs);
	}

	/// <summary>
	/// The latest level is set through the hook, before the menu reads it. The tutorial flag is set
	/// once the menu is up, so Play then opens the episodes instead of going straight to Level0.
	/// </summary>
	void ToMenuPastTutorial(int latestLevel = 1)
	{
		MenuRun.ToMenu(prefs, () => PreferenceManager.setLatestLevel(latestLevel));
		Sniper3DTutorialPreferenceManager.SetHasBeenThroughGamePlayTutorial(true);
	}

	[Fact]
	public void TopBarShowsTheGangsGoldCashRankAndEnergy()
	{
		// The start gold is set before registering, so the new gang receives 25 and the top bar
		// shows "25".
		GameServer.State.startGold = 25;
		MenuRun.ToMenu(prefs);
		Assert.True(MenuRun.Shown("TopBar") && MenuRun.Shown("MainMenuBottomBar"));
		Assert.Equal("25", MenuRun.Text("PlayerCoins"));
		Assert.Equal("500", MenuRun.Text("PlayerCash"));
		Assert.Equal("1", MenuRun.Text("LevelupValue"));
		// The bar's fill must equal the stored energy percentage.
		Assert.Equal(EnergyManager.EnergyPercentage, GameObject.Find("EnergyBar").GetComponent<Image>().fillAmount);
	}

	[Fact]
	public void PlayOpensTheEpisodesAndBackGoesBack()
	{
		ToMenuPastTutorial();
		MenuRun.Do("click PlayButton", "frames 60");
		Assert.True(MenuRun.Shown("LevelModes") && MenuRun.Shown("BackButton"));
		Assert.False(MenuRun.Shown("MainMenuBottomBar"));
		Assert.StartsWith("Drop the moving dummies", MenuRun.Mesh("TrainingDetail"));
		MenuRun.Do("click BackButton", "frames 60");
		Assert.False(MenuRun.Shown("LevelModes"));
		Assert.True(MenuRun.Shown("MainMenuBottomBar"));
	}

	[Fact]
	public void EpisodeOpensItsLevelListWithLaterLevelsLocked()
	{
		ToMenuPastTutorial();
		EpisodePanelData[] episodes = GameObject.Find("LevelModes").GetComponentsInChildren<EpisodePanelData>();
		// With latest level 1, only the first of the four episode panels is active.
		Assert.Equal(4, episodes.Length);
		Assert.True(episodes[0].ActivePanel.activeSelf);
		Assert.False(episodes[1].ActivePanel.activeSelf);
		MenuRun.Episode(1);
		Assert.True(MenuRun.Shown("LevelsEpisode") && MenuRun.Shown("LevelScreenBottomBar"));
		Assert.Equal(1, Constants.CURRENT_EPISODE);
		// With latest level 1, level 2 is open and level 3 is locked, so the level after the
		// latest one is playable.
		Assert.False(GameObject.Find("LevelWindow2").GetComponent<Sniper3D.LevelWindow.Sniper3DLevelWindow>().isLocked);
		Assert.True(GameObject.Find("LevelWindow3").GetComponent<Sniper3D.LevelWindow.Sniper3DLevelWindow>().isLocked);
	}

	[Fact]
	public void EpisodeUnlocksAtItsLevelAndItsLevelsNumberOn()
	{
		// Latest level 10 opens episode 2, whose windows continue from episode 1's: LevelWindow11
		// exists and LevelWindow1 does not.
		ToMenuPastTutorial(10);
		Assert.True(GameObject.Find("LevelModes").GetComponentsInChildren<EpisodePanelData>()[1].ActivePanel.activeSelf);
		MenuRun.Episode(2);
		Assert.NotNull(GameObject.Find("LevelWindow11"));
		Assert.Null(GameObject.Find("LevelWindow1"));
	}

	[Fact]
	public void LevelPlaySpendsEnergyAndLoadsTheNextLevel()
	{
		ToMenuPastTutorial(2);
		MenuRun.Episode(1);
		MenuRun.Do("click LevelPlayButton");
		// With latest level 2, Play picks level 3, spends 10 energy (100 to 90) and targets scene
		// Level2. Scene names count from 0, so level n plays Level(n-1).
		Assert.Equal(90f, EnergyManager.EnergyValue, 3);
		Assert.Equal("Level2", SwitchScreenScript.Target);
		Assert.Equal(3, Constants.Selected_Level);
		Assert.Equal("Level", Constants.LevelType);
		// The level switch happens one frame later, through LoadingScene.
		MenuRun.Do("frames 1");
		Assert.Equal("LoadingScene", Application.loadedLevelName);
	}

	[Fact]
	public void ChosenLevelWindowIsTheLevelPlayed()
	{
		ToMenuPastTutorial(3);
		MenuRun.Episode(1);
		// The chosen window 3 is played, so Selected_Level is 3 and the scene is Level2.
		MenuRun.Do("click LevelWindow3", "click LevelPlayButton");
		Assert.Equal("Level2", SwitchScreenScript.Target);
		Assert.Equal(3, Constants.Selected_Level);
	}

	[Fact]
	public void LockedLevelWindowSelectsNothing()
	{
		ToMenuPastTutorial();
		MenuRun.Episode(1);
		MenuRun.Do("click LevelWindow5");
		// With latest level 1, window 5 is locked and clicking it leaves no level selected.
		Assert.False(Constants.IsLevelSelected);
	}

	[Fact]
	public void FirstPlayGoesStraightToTheFirstLevelWithoutEnergy()
	{
		MenuRun.ToMenu(prefs);
		// Without the tutorial flag, Play goes straight to Level0 as level 1 and leaves the energy
		// at 100.
		MenuRun.Do("click PlayButton");
		Assert.Equal("Level0", SwitchScreenScript.Target);
		Assert.Equal(1, Constants.Selected_Level);
		Assert.Equal(100f, EnergyManager.EnergyValue, 3);
	}

	[Fact]
	public void LowEnergyOpensTheEnergyPanelInsteadOfPlaying()
	{
		ToMenuPastTutorial();
		MenuRun.Episode(1);
		// Energy is set after the level list opens, so the Play click meets 10 energy. It stays in
		// the Menu scene and opens the energy panel with its not-full part.
		EnergyManager.SetEnergyValues(10);
		MenuRun.Do("click LevelPlayButton", "frames 60");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.True(MenuRun.Shown("Energy"));
		Assert.True(MenuRun.Active("EnergyNotFull"));
	}

	[Fact]
	public void EnergyRefillCostsTenGold()
	{
		ToMenuPastTutorial();
		EnergyManager.SetEnergyValues(40);
		MenuRun.Do("click EnergyButton", "frames 60");
		Assert.True(MenuRun.Shown("Energy"));
		MenuRun.Do("click RefillEnergyButton", "frames 60");
		Assert.Equal(1f, EnergyManager.EnergyPercentage);
		// The refill takes the starting 20 gold down to 10.
		Assert.Equal(10, ServerPreference.GetGold());
		Assert.False(MenuRun.Shown("Energy"));
	}

	[Fact]
	public void EnergyRefillWithoutGoldOpensTheCoinOffers()
	{
		// With 9 gold, short of the 10 a refill costs, the bar stays below half, the gold is
		// untouched and the coin offers open.
		GameServer.State.startGold = 9;
		ToMenuPastTutorial();
		EnergyManager.SetEnergyValues(40);
		MenuRun.Do("click EnergyButton", "frames 60", "click RefillEnergyButton", "frames 60");
		Assert.True(EnergyManager.EnergyPercentage < 0.5f);
		Assert.Equal(9, ServerPreference.GetGold());
		Assert.True(MenuRun.Shown("IAPScreen"));
	}

	[Fact]
	public void EnergyRegainsTheWholeBarInTenMinutes()
	{
		ToMenuPastTutorial();
		EnergyManager.SetEnergyValues(0);
		MenuRun.Do("frames 15000");
		// 15000 frames fill half the bar, which at ten minutes per bar means each frame counts as
		// 0.02 s (300 s). The next 15100 frames pass the full 600 s.
		Assert.Equal(0.5f, EnergyManager.EnergyPercentage, 2);
		Assert.False(EnergyManager.IsEnergyFull());
		MenuRun.Do("frames 15100");
		Assert.True(EnergyManager.IsEnergyFull());
	}

	[Fact]
	public void HealthRefillIsBoughtFromTheServer()
	{
		ToMenuPastTutorial();
		Assert.Equal(1f, HealthManager.HealthPercentage);
		HealthManager.SetHealthValues(40);
		MenuRun.Do("click HealthButton", "frames 60");
		Assert.True(MenuRun.Shown("Health"));
		MenuRun.Do("click CloseHealthButton", "frames 60");
		Assert.False(MenuRun.Shown("Health"));
		MenuRun.Do("click HealthButton", "frames 60", "click RefillHealthButton");
		LocalServer.Until(() => HealthManager.HealthPercentage == 1f);
		// The refill is paid on the server and locally alike: 20 gold down to 10 in both.
		Assert.Equal(10, GameServer.State.gangs[0].gold);
		Assert.Equal(10, ServerPreference.GetGold());
	}

	[Fact]
	public void HealthRefillErrorShowsTheMessageAndRetries()
	{
		ToMenuPastTutorial();
		HealthManager.SetHealthValues(40);
		// Stopping the server before the click makes the refill request fail, and after the
		// restart the retry completes it.
		GameServer.Stop();
		MenuRun.Do("click HealthButton", "frames 60", "click RefillHealthButton");
		LocalServer.Until(() => MenuRun.Shown("ErrorScreen"));
		server.Restart();
		MenuRun.Do("click ErrorRetryButton");
		LocalServer.Until(() => HealthManager.HealthPercentage == 1f);
	}

	[Fact]
	public void QuittingWithEnergyShortSchedulesTheFullEnergyNotice()
	{
		ToMenuPastTutorial();
		EnergyManager.SetEnergyValues(50);
		// With the bar at 50 energy, the full-energy notice is set for 300000 ms, the 300 s that
		// half of a ten-minute bar takes.
		Assert.Contains("appExit(300000, ", MenuRun.Do("quit"));
	}

	[Fact]
	public void TheCloseTimeIsReadBackAfterTheRegionalFormatChanges()
	{
		// The culture and the console writer are saved because the test changes both, and finally
		// restores them for the later tests.
		System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
		TextWriter console = Console.Out;
		try
		{
			// The close time is written while de-DE, which puts a comma before decimals, is in
			// effect, and read back under en-US after a fresh boot.
			System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
			ToMenuPastTutorial();
			EnergyManager.SetEnergyValues(50);
			MenuRun.Do("quit");
			System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("en-US");
			StringWriter output = new StringWriter();
			Console.SetOut(output);
			HostRunner.Boot(prefs);
			LocalServer.Until(() => Application.loadedLevelName == "Menu");
			// The console is captured during the reboot so that a failed parse of the close time
			// would show up as a printed FormatException.
			Assert.DoesNotContain("FormatException", output.ToString());
			// Energy must still read half after the reboot, so the stored value was parsed
			// correctly.
			Assert.Equal(0.5f, EnergyManager.EnergyPercentage, 2);
		}
		finally
		{
			System.Globalization.CultureInfo.CurrentCulture = culture;
			Console.SetOut(console);
		}
	}

	[Fact]
	public void NotificationsOffScheduleNothing()
	{
		ToMenuPastTutorial();
		EnergyManager.SetEnergyValues(50);
		MenuRun.Do("click OptionsButton", "frames 120", "click NotificationButton");
		Assert.Equal("Notification / Off", MenuRun.Mesh("NotificationLabel"));
		// With notifications off, quitting prints no appExit call at all.
		Assert.DoesNotContain("appExit", MenuRun.Do("quit"));
	}

	[Fact]
	public void SquadMemberIsHiredForItsPriceThenSelected()
	{
		ToMenuPastTutorial();
		MenuRun.Do("click SquadButton", "frames 60", "click SquadCharacter2", "frames 60");
		Assert.Equal("SHARPSHOOTER 2", MenuRun.Mesh("SquadMemberName"));
		Assert.True(MenuRun.Active("SquadMember2") && MenuRun.Active("SquadGoldIcon"));
		string cards = MenuRun.Do("click SquadCancelButton", "frames 60", "screen");
		for (int i = 1; i <= 4; i++)
			Assert.Contains("SquadCharacter" + i, cards);
		// Only opening and cancelling member details leaves the 20 gold and 500 cash untouched.
		Assert.Equal(20, ServerPreference.GetGold());
		Assert.Equal(500, ServerPreference.GetCash());
		MenuRun.Do("click SquadCharacter3", "frames 60");
		Assert.Equal("SHARPSHOOTER 3", MenuRun.Mesh("SquadMemberName"));
		MenuRun.Do("click SquadCancelButton", "frames 60", "click SquadCharacter2", "frames 60", "click SquadBuy", "frames 60");
		// Hiring member 2 costs 2 gold (20 to 18). It is stored at squad index 1, since getSquad
		// counts from 0.
		Assert.Equal(18, ServerPreference.GetGold());
		Assert.True(PreferenceManager.getSquad(1));
		MenuRun.Do("click SquadCharacter2", "frames 60");
		// A hired member offers Select in place of Buy.
		Assert.True(MenuRun.Active("SquadSelect"));
		Assert.False(MenuRun.Active("SquadBuy"));
		MenuRun.Do("click SquadSelect", "frames 60");
		Assert.False(MenuRun.Shown("SquadSelectScreen"));
		Assert.True(MenuRun.Shown("SquadCharactersScreen"));
		string screen = MenuRun.Do("click SquadBackButton", "frames 60", "screen");
		Assert.False(MenuRun.Shown("SquadScreen"));
		// After Back the squad cards are gone from the screen output and the main menu's
		// OptionsButton is back.
		Assert.DoesNotContain("SquadCharacter2", screen);
		Assert.Contains("OptionsButton", screen);
	}

	[Fact]
	public void FirstSquadMemberShowsItsHealthAndAccuracyBars()
	{
		ToMenuPastTutorial();
		MenuRun.Do("click SquadButton", "frames 60", "click SquadCharacter1", "frames 60");
		// The bars are scaled along x, so member 1 shows half health and 0.6 accuracy.
		Assert.Equal(new Vector3(0.5f, 1, 1), GameObject.Find("SquadHpBar").transform.localScale);
		Assert.Equal(new Vector3(0.6f, 1, 1), GameObject.Find("SquadAccuracyBar").transform.localScale);
	}

	[Fact]
	public void SquadMemberBeyondTheCashIsNotHired()
	{
		// With only 20 cash, member 3 (squad index 2) is not hired and the cash stays at 20.
		GameServer.State.startCash = 20;
		ToMenuPastTutorial();
		MenuRun.Do("click SquadButton", "frames 60", "click SquadCharacter3", "frames 60", "click SquadBuy");
		Assert.Equal(20, ServerPreference.GetCash());
		Assert.False(PreferenceManager.getSquad(2));
	}

	[Fact]
	public void LevelUpShowsTheRankAndPaysOneCoin()
	{
		ToMenuPastTutorial();
		// The flag is set before the panel is requested, and the panel's reward of 1 coin takes
		// the gold from 20 to 21.
		Constants.ShouldShowLevelUp = true;
		MenuRun.Do("send LevelUp GetLevelUpPanel", "frames 60");
		Assert.True(MenuRun.Shown("LevelUp"));
		Assert.Equal("1", MenuRun.Text("LevelUpReward"));
		Assert.Equal("21", MenuRun.Text("PlayerCoins"));
		// Requesting the panel a second time pays nothing more: the gold stays at 21.
		MenuRun.Do("send LevelUp GetLevelUpPanel");
		Assert.Equal(21, ServerPreference.GetGold());
	}

	/// <summary>
	/// Acts out a return from gameplay: the flag and the Menu target are set, then the menu is
	/// reached through LoadingScene.
	/// </summary>
	void BackFromAMission()
	{
		Constants.isComingFromGameplay = true;
		SwitchScreenScript.Target = "Menu";
		Application.LoadLevel("LoadingScene");
		LocalServer.Until(() => Application.loadedLevelName == "Menu");
	}

	[Fact]
	public void RateUsIsNotAskedAgainOnceRated()
	{
		// Latest level 6 would qualify, but the rated flag keeps the panel away for the 200 frames
		// after the return.
		ToMenuPastTutorial(6);
		PreferenceManager.HasRatedUs = true;
		BackFromAMission();
		MenuRun.Do("frames 200");
		Assert.False(MenuRun.Shown("RateUs"));
	}

	[Fact]
	public void RateUsIsNotAskedBeforeLevelSix()
	{
		// At latest level 1, too early for the request, the panel stays hidden after the return.
		ToMenuPastTutorial();
		BackFromAMission();
		MenuRun.Do("frames 200");
		Assert.False(MenuRun.Shown("RateUs"));
	}

	[Fact]
	public void SoundAndMusicTogglesAreSavedAndGateTheSounds()
	{
		ToMenuPastTutorial();
		MenuRun.Do("click OptionsButton", "frames 120");
		Assert.True(MenuRun.Shown("OptionsMenu"));
		MenuRun.Do("click SoundsButton", "click MusicButton");
		Assert.Equal("Sounds / Off", MenuRun.Mesh("SoundLabel"));
		Assert.Equal("Music / Off", MenuRun.Mesh("MusicLabel"));
		Assert.False(PreferenceManager.getSoundStatus());
		AudioSource sound = GameObject.Find("LevelUp").GetComponent<AudioSource>();
		// With sounds off, playSound leaves the source silent.
		Methods.playSound(sound);
		Assert.False(sound.isPlaying);
		// Switching music back on must start the BG source again.
		MenuRun.Do("click MusicButton");
		Assert.True(GameObject.Find("BG").GetComponent<AudioSource>().isPlaying);
		MenuRun.Do("click BackButton", "frames 60");
		Assert.False(MenuRun.Shown("OptionsMenu") || MenuRun.Shown("BackButton"));
		Assert.True(MenuRun.Shown("MainMenuBottomBar"));
	}

	[Fact]
	public void MenuCrossPromotionIsTappedAndStaysClosed()
	{
		ToMenuPastTutorial();
		NORRELIATapdaqHandler ads = UnityEngine.Object.FindObjectOfType<NORRELIATapdaqHandler>();
		Assert.True(ads.mainMenuCPObject.activeSelf);
		Assert.Contains("CrosspromotionAction GetItNow", MenuRun.Do("click MainMenuAd"));
		Assert.False(ads.mainMenuCPObject.activeSelf);
		// Asking to show the main menu ads again does not bring back the promotion once it has
		// been tapped.
		ads.ShowOverAllMainMenu();
		Assert.False(ads.mainMenuCPObject.activeSelf);
	}

	[Fact]
	public void HireSquadTutorialGuidesClickSelectionAndPlay()
	{
		ToMenuPastTutorial();
		// The forced hire walks through three guides in order: one for the click, one on the
		// member, and one for play after the purchase.
		MenuRun.Do("send MainMenu ForceHireSquad", "frames 60");
		Assert.True(MenuRun.Active("SquadClickGuide"));
		MenuRun.Do("click SquadCharacter2", "frames 60");
		Assert.True(MenuRun.Active("SquadMemberGuide") && !MenuRun.Active("SquadClickGuide"));
		MenuRun.Do("click SquadBuy");
		Assert.True(MenuRun.Active("SquadPlayGuide"));
	}
}
