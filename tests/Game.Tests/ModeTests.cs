/*
 * Plays the other mission types (stand and deliver, point A to B, survival, car and helicopter
 * chases, drone, marked target, training) through typed host commands, with one LocalServer and
 * temporary prefs file per test. StartLevel seeds progress, registers only if the register screen
 * shows, picks an episode and ends past Begin. ShootAt points the MouseLook camera straight at a
 * target instead of dragging and fires with Space, and both Kill and ShootUntilResult repeat it.
 * The roster rule builds a SADLevelManager from a LevelData alone, with no scene.
 */
using System;
using System.IO;
using UnityEngine;
using UnityStandardAssets.Vehicles.Aeroplane;
using UnityStandardAssets.Vehicles.Car;
using Xunit;
using static Play;

// The other mission types, each played from the start through the host's typed commands, then the rules
// they rest on (spawning, waves, escape, the chase's triggers). Every shot is checked to raise no exception.
public class ModeTests : IDisposable
{
	readonly LocalServer server = new LocalServer();
	readonly string prefs = Path.GetTempFileName();

	public void Dispose()
	{
		server.Dispose();
		File.Delete(prefs);
	}

	// Boots with a fresh account whose latest level is `latest` and registers it; the menu's Play then plays scene
	// "Level<latest>". With an episode, its level window is picked and the menu's mission Play plays `scene`.
	void StartLevel(int latest, int episode = 0, string window = null, string scene = null)
	{
		Play.Progress(prefs, latest, true);
		HostRunner.Boot(prefs);
		// A boot may land on the menu or on the register screen at the origin; either one ends the
		// wait, and registration runs only in the second case.
		Until(() => Application.loadedLevelName == "Menu" || (Obj("RegisterScreen") && Obj("RegisterScreen").transform.localPosition == Vector3.zero));
		if (Application.loadedLevelName != "Menu")
		{
			Run("frames 40");
			// The gang name carries the level number, for example Modes20.
			Run("type Modes" + latest);
			Run("click ConfirmButton");
			Until(() => Application.loadedLevelName == "Menu");
		}
		Run("frames 60");
		// With no episode, episode 2 opens and Play plays Level<latest>: StartLevel(20) plays
		// Level20, while StartLevel(19, 4, "SurvivalWindow1", "SurvivalLevel") opens episode 4,
		// clicks that window and expects SurvivalLevel.
		MenuRun.Episode(episode == 0 ? 2 : episode);
		if (episode == 0)
			scene = "Level" + latest;
		else
			Run("click " + window);
		Run("click LevelPlayButton");
		// Waits for the expected scene and its briefing, then presses Begin, so every test here
		// starts in play.
		Until(() => Application.loadedLevelName == scene && Shown("Begin"));
		Run("frames 80");
		Run("click Begin");
		Run("frames 5");
	}

	// The player turns the camera onto the target's body, or the named part (what dragging does), and fires.
	static void ShootAt(GameObject target, string part = null)
	{
		// If no part is named, or none is found, aim stays null and the camera turns to the body
		// point instead.
		Transform aim = part != null ? target.transform.Find(part) : null;
		MouseLook look = UnityEngine.Object.FindObjectOfType<MouseLook>();
		// The body point is 0.9 units above the target's origin.
		look.transform.LookAt(aim ? aim.position : target.transform.position + Vector3.up * 0.9f);
		// Both outputs are joined, so an exception logged during the key press or in the 40 frames
		// after fails the shot.
		Assert.DoesNotContain("[exception]", Run("key Space") + Run("frames 40"));
	}

	static void Kill(GameObject enemy)
	{
		// At most six shots, stopping as soon as health reaches zero; an enemy still alive after
		// six is left as it is.
		for (int i = 0; i < 6 && enemy.GetComponent<EnemyScript>().currentHealth > 0; i++)
			ShootAt(enemy);
	}

	static EnemyScript[] Living()
	{
		// Civilians and the dead are left out, so counts and aims cover only live enemies.
		return Array.FindAll(UnityEngine.Object.FindObjectsOfType<EnemyScript>(), e => e.currentHealth > 0 && !e.isCivilian);
	}

	// Shoots the living enemies, nearest first, until the result screen shows.
	static void ShootUntilResult(int maxShots = 40)
	{
		// Ends after maxShots tries or once the result shows; with nobody alive, a try waits 50
		// frames for the next spawn and still counts.
		for (int i = 0; i < maxShots && !Shown("LevelWinFail"); i++)
		{
			EnemyScript[] living = Living();
			if (living.Length == 0)
			{
				Run("frames 50");
				continue;
			}
			// Nearest means the smallest world z, not the distance from the camera.
			Array.Sort(living, (a, b) => a.transform.position.z.CompareTo(b.transform.position.z));
			ShootAt(living[0].gameObject);
		}
		Until(() => Shown("LevelWinFail"), 1500);
	}

	// The enemy arrows that the screen shows.
	static int Arrows() { return Run("screen").Split("drawn: EnemyArrow").Length - 1; }

	static bool Won() { return Shown("WinTitle"); }
	static bool Failed() { return Shown("LoseTitle"); }
	static string Text(string name) { return Obj(name).GetComponent<UnityEngine.UI.Text>().text; }

	// Once the result has counted up, the cash it shows for the kills.
	static string CashShown()
	{
		// 200 frames let the result's count-up finish before CashReward is read.
		Run("frames 200");
		return Text("CashReward");
	}

	// ---- one test per job ----

	[Fact]
	public void stand_and_deliver_the_helicopter_drops_the_player_and_clearing_the_waves_wins()
	{
		StartLevel(20);
		// latest 20 plays Level20, a stand-and-deliver mission with four units to kill.
		Assert.Equal(LevelData.MissionType.StandAndDeliver, LMC.currentLevelData.missionType);
		Assert.Equal(4, LMC.g_enemyUnitsRemaining);
		Until(() => Constants.totalSpawn > 0);
		Assert.Null(Obj("Heli"));
		Run("frames 60");
		Assert.Contains("drawn: EnemyArrow", Run("screen"));
		// the HUMV is shown by its arrow too
		Until(() => UnityEngine.Object.FindObjectOfType<EnemyHUMVScript>()?.currentHealth > 0, 3000);
		Run("frames 60");
		// Every living enemy, the HUMV included, has exactly one arrow.
		Assert.Equal(Living().Length, Arrows());
		int completions = 0;
		// Counts OnLevelCompleted events from here on; the handler is removed before the check so
		// that other tests add nothing to it.
		Action completed = () => completions++;
		EnemySpawnManager.OnLevelCompleted += completed;
		ShootUntilResult();
		Assert.True(Won());
		Run("frames 200");
		// Accuracy is kills over bullets fired, times ten and rounded: 4 kills from 5 bullets show
		// 8.
		Assert.Equal(Mathf.Round(4f / UnityEngine.Object.FindObjectOfType<MouseLook>().getTotalBulletsFired() * 10).ToString(), Text("Accuracy"));
		Assert.Equal(0, LMC.g_enemyUnitsRemaining);
		Assert.Equal(4, Constants.totalSpawn);
		// Four units spawned but three soldier kills are counted.
		Assert.Equal(3, Constants.kill_count_soldier);
		Assert.Equal(Constants.getLevelCash().ToString(), CashShown());
		// Winning Level20 sets the level number to 21.
		Assert.Equal(21, PreferenceManager.getLevelNumber());
		// the level completes once, though the spawning would have ended on the next spawn tick
		Run("frames 600");
		EnemySpawnManager.OnLevelCompleted -= completed;
		Assert.Equal(1, completions);
	}

	[Fact]
	public void point_a_to_b_fails_once_enough_enemies_get_through()
	{
		StartLevel(21);
		// latest 21 is point A to B; the first escape is counted while the rest are still on their
		// way.
		Until(() => LMC.g_enemiesEscaped > 0, 3000);
		Run("frames 5");
		Assert.Equal(1, LMC.g_enemiesEscaped);
		// Every enemy still alive is heading for a target under Exit.
		Assert.All(Living(), e => Assert.Equal("Exit", e.target.transform.parent.name));
		Until(() => Shown("LevelWinFail"), 6000);
		Assert.True(Failed());
		// The mission fails once escapes reach the level's PABEscapeCount, and the player is
		// marked dead.
		Assert.Equal(LMC.currentLevelData.PABEscapeCount, LMC.g_enemiesEscaped);
		Assert.True(UnityEngine.Object.FindObjectOfType<PlayerScript>().isPlayerDead());
		// a campaign mission played next keeps its placed enemies where they stand
		Run("frames 400");
		Run("click MenuButton");
		Until(() => Application.loadedLevelName == "Menu");
		Run("frames 150");
		// the menu opens on the episode of the latest level; Back leads to the episodes
		Run("click BackButton");
		Run("frames 60");
		Run("click EpisodePanel(Clone) 1");
		Run("frames 60");
		// LevelWindow6 in episode 1 plays Level5.
		Run("click LevelWindow6");
		Run("click LevelPlayButton");
		Until(() => Application.loadedLevelName == "Level5" && Shown("Begin"));
		Run("frames 80");
		Run("click Begin");
		// Enemy1 keeps its exact position through 300 frames of play.
		Vector3 at = Obj("Enemy1").transform.position;
		Run("frames 300");
		Assert.Equal(at, Obj("Enemy1").transform.position);
	}

	[Fact]
	public void survival_sends_growing_waves_past_kills_until_they_shoot_the_player_dead()
	{
		StartLevel(19, 4, "SurvivalWindow1", "SurvivalLevel");
		Assert.Equal("SURVIVAL", Text("MissionTitle"));
		Func<int> count = () => UnityEngine.Object.FindObjectsOfType<EnemySoldierScript>().Length;
		Until(() => count() == 1);
		EnemySoldierScript first = UnityEngine.Object.FindObjectOfType<EnemySoldierScript>();
		// The first wave is one soldier with 15 max health and an agent speed of 4.
		Assert.Equal(15f, first.MAX_HEALTH);
		Assert.Equal(4f, first.GetComponent<NavMeshAgent>().speed);
		Run("frames 5");
		ShootAt(first.gameObject);
		Assert.True(first.currentHealth <= 0);
		Assert.Equal(1, Constants.kill_count_soldier);
		Assert.True(Shown("EnemiesLeft"));
		// After the first kill, EnemiesLeft shows 1.
		Assert.Equal("1", Text("EnemiesLeft"));
		Until(() => count() == 2, 1000);
		Run("frames 5");
		Kill(Array.Find(Living(), e => e != first).gameObject);
		Until(() => count() == 4, 1500);
		Until(() => Shown("LevelWinFail"), 6000);
		Assert.True(Failed());
		Assert.True(UnityEngine.Object.FindObjectOfType<PlayerScript>().isPlayerDead());
		// The two soldiers killed show 20 cash.
		Assert.Equal("20", CashShown());
	}

	[Fact]
	public void the_car_stops_for_the_ambush_then_chases_the_thief_and_killing_all_wins()
	{
		StartLevel(22);
		CarController car = UnityEngine.Object.FindObjectOfType<CarController>();
		// latest 22 starts the player's car near z 0.
		Assert.True(car.transform.position.z < 1);
		Until(() => Obj("Gunman2").GetComponent<PrisonerBehaviour>().enabled);
		// The car's max speed is 0 while the gunmen are active, and 8 once both are dead.
		Assert.Equal(0f, car.MaxSpeed);
		Kill(Obj("Gunman1"));
		Kill(Obj("Gunman2"));
		Run("frames 5");
		Assert.Equal(8f, car.MaxSpeed);
		Until(() => Shown("SeatedThief"), 3000);
		Run("frames 60");
		// Only the thief's arrow shows, and the thief is seated rather than on foot.
		Assert.Equal(1, Arrows());
		Assert.False(Shown("Thief"));
		Assert.True(Obj("ThiefCar").GetComponent<CarAIControl>().isCarOn);
		Assert.Equal(8f, car.MaxSpeed);
		ShootUntilResult();
		Assert.True(Won());
	}

	[Fact]
	public void the_helicopter_holds_for_the_ambush_then_chases_the_thief_and_the_last_level_stays_the_latest()
	{
		StartLevel(25);
		// latest 25 shows MISSION 26.
		Assert.Equal("MISSION 26", Text("MissionTitle"));
		AeroplaneAiControl heli = Obj("PlayerHeli").GetComponent<AeroplaneAiControl>();
		Assert.True(heli.transform.position.z < 5);
		Until(() => Obj("Gunman2").GetComponent<PrisonerBehaviour>().enabled);
		// StopHeli holds the player's helicopter during the ambush and is cleared once both gunmen
		// die.
		Assert.True(heli.StopHeli);
		Kill(Obj("Gunman1"));
		Kill(Obj("Gunman2"));
		Run("frames 5");
		Assert.False(heli.StopHeli);
		Until(() => Shown("SeatedThief"), 3000);
		Run("frames 60");
		Assert.Equal(1, Arrows());
		Assert.False(Shown("Thief"));
		Assert.False(Obj("ThiefHeli").GetComponent<AeroplaneAiControl>().StopHeli);
		Assert.False(heli.StopHeli);
		ShootUntilResult();
		Assert.True(Won());
		// After this last level is won, the latest level stays 25 and the menu's Play leads back
		// to Level25.
		Assert.Equal(25, PreferenceManager.getLatestLevel());
		Run("click MenuButton");
		Until(() => Application.loadedLevelName == "Menu");
		Run("frames 150");
		Run("click LevelPlayButton");
		Until(() => Application.loadedLevelName == "Level25" && Shown("Begin"));
	}

	[Theory]
	[InlineData(22)]
	[InlineData(25)]
	public void gunmen_shot_straight_after_Begin_still_leave_the_chase_to_the_thief_and_a_win(int level)
	{
		// Runs for the car chase (22) and the helicopter chase (25); the gunmen are shot at once,
		// without waiting for them to be enabled.
		StartLevel(level);
		Kill(Obj("Gunman1"));
		Kill(Obj("Gunman2"));
		Until(() => Shown("SeatedThief"), 3000);
		ShootUntilResult();
		Assert.True(Won());
	}

	[Fact]
	public void gunmen_left_alive_shoot_the_stopped_player_dead()
	{
		StartLevel(22);
		Until(() => Shown("LevelWinFail"), 3000);
		Assert.True(Failed());
		// Both gunmen are still alive when the fail screen shows.
		Assert.Equal(2, Living().Length);
	}

	[Fact]
	public void the_drone_flies_the_hoops_to_the_mode_switch_then_snipes_the_enemies()
	{
		StartLevel(23);
		DroneMovementScript drone = UnityEngine.Object.FindObjectOfType<DroneMovementScript>();
		Assert.False(Obj("DroneEnemy1").GetComponent<PrisonerBehaviour>().enabled);
		// W flies the drone through the hoops; the drone ends at ShootSpot with its movement
		// disabled and hover mode off, and only then is DroneEnemy1 enabled.
		Run("key W");
		Until(() => Shown("StrafePrompt"), 200);
		Until(() => !drone.enabled, 1000);
		Run("frames 60");
		Assert.False(Shown("Hoop1"));
		Assert.False(Shown("Hoop2"));
		Assert.False(drone.HoverMode);
		Assert.True(Vector3.Distance(Obj("ShootSpot").transform.position, drone.transform.position) < 0.01f);
		Assert.True(Obj("DroneEnemy1").GetComponent<PrisonerBehaviour>().enabled);
		ShootUntilResult();
		Assert.True(Won());
	}

	[Fact]
	public void the_marked_target_shot_on_its_route_wins()
	{
		StartLevel(24);
		Assert.Equal("MISSION 25", Text("MissionTitle"));
		Until(() => Shown("Boss"));
		Run("frames 60");
		// Once the boss shows, every living target, the boss included, has an arrow.
		Assert.Equal(Living().Length, Arrows());
		ShootUntilResult();
		Assert.True(Won());
		Run("frames 200");
		// The hostage lives, the boss is dead, and the kill pays 10.
		Assert.True(Obj("Hostage").GetComponent<EnemyScript>().currentHealth > 0);
		Assert.False(Obj("Boss").GetComponent<EnemyScript>().IsAlive);
		Assert.Equal("10", CashShown());
	}

	[Fact]
	public void a_target_left_alone_walks_out_of_the_exit_and_fails_the_mission()
	{
		StartLevel(24);
		Until(() => Shown("LevelWinFail"), 3000);
		Assert.True(Failed());
		Assert.False(Shown("Boss"));
		// Left alone, the boss leaves by the exit without panicking, since no shot was fired.
		Assert.False(Obj("Boss").GetComponent<BossBehaviour>().panic);
	}

	[Fact]
	public void the_firing_range_dummies_fall_to_hits_and_the_last_completes_the_training()
	{
		StartLevel(1, 3, "TrainingLevelWindow1", "TrainingLevel0");
		// Episode 3's first training window plays TrainingLevel0, titled TRAINING 1.
		Assert.Equal("TRAINING 1", Text("MissionTitle"));
		Run("frames 60");
		ShootAt(Obj("Dummy1"));
		// A body hit drops Dummy1, no arrows are drawn, and one dummy remains.
		Assert.Equal(0, Arrows());
		Assert.Equal(1, LMC.g_enemyUnitsRemaining);
		// a fallen dummy hit again counts no second time
		Run("frames 40");
		ShootAt(Obj("Dummy1"), "DummyHead");
		Assert.Equal(1, LMC.g_enemyUnitsRemaining);
		Assert.Equal("1", Text("EnemiesLeft"));
		ShootAt(Obj("Dummy2"));
		// Dummy2's body hit leaves the count at 1, and its head hit takes it to 0.
		Assert.Equal(1, LMC.g_enemyUnitsRemaining);
		ShootAt(Obj("Dummy2"), "DummyHead");
		Assert.Equal(0, LMC.g_enemyUnitsRemaining);
		Until(() => Shown("LevelWinFail"), 300);
		Assert.True(Won());
		// The two dummies count as two soldier kills, and the server's gang gains one kill point.
		Assert.Equal(2, Constants.kill_count_soldier);
		Assert.Equal(1, GameServer.State.gangs[0].killPoints);
		Run("frames 100");
		Run("click MenuButton");
		Until(() => Application.loadedLevelName == "Menu");
		Run("frames 60");
		// The menu's training progress then reads 1/4.
		Assert.Equal("1/4", Obj("TrainingProgress").GetComponent<TextMesh>().text);
	}

	// ---- the rules they rest on ----

	[Fact]
	public void The_roster_deals_each_unit_once_in_squads_or_alone_then_404_and_point_a_to_b_deals_it_again()
	{
		LevelData data = ScriptableObject.CreateInstance<LevelData>();
		// Five unit types with 12, 2, 1, 0 and 1 units, 16 in all; the fixed seed makes the order
		// of dealing repeatable.
		data.enemyCount = new int[] { 12, 2, 1, 0, 1 };
		UnityEngine.Random.InitState(7);
		SADLevelManager roster = new SADLevelManager(data);
		Assert.Equal(16, roster.getTotalEnemies());
		int[] dealt = new int[5];
		int squads = 0;
		// Ids are drawn until 404; an id equal to LMC.SQUAD is counted through the members that
		// getEnemySquad returns.
		for (int id = roster.generateSADEnemyId(); id != 404; id = roster.generateSADEnemyId())
		{
			if (id == LMC.SQUAD)
			{
				squads++;
				foreach (int member in roster.getEnemySquad())
					dealt[member]++;
			}
			else
				dealt[id]++;
		}
		// Each type is dealt exactly as often as configured, and the type with 0 never.
		Assert.Equal(data.enemyCount, dealt);
		Assert.True(squads > 0);
		// After the roster has run out, generatePABEnemyId still deals.
		Assert.NotEqual(404, roster.generatePABEnemyId());
		Assert.Equal(LMC.BASE_HEALTH_ENEMY_T4, roster.getEnemyData(LMC.TANK).health);
	}

	[Fact]
	public void Spawning_waits_while_the_game_is_paused()
	{
		StartLevel(20);
		Until(() => Constants.totalSpawn > 0);
		Run("click PauseButton");
		// Read after the pause click, so no spawn lands during the 400 paused frames.
		int spawned = Constants.totalSpawn;
		Run("frames 400");
		Assert.Equal(spawned, Constants.totalSpawn);
		Run("click ResumeButton");
		Run("frames 400");
		Assert.True(Constants.totalSpawn > spawned);
	}

	[Fact]
	public void A_miss_makes_the_guard_kill_the_hostage_which_fails_the_mission()
	{
		StartLevel(24);
		Until(() => Shown("Boss"));
		// Aimed 45 degrees upward, the Space shot hits nobody.
		UnityEngine.Object.FindObjectOfType<MouseLook>().transform.rotation = Quaternion.LookRotation(Vector3.up + Vector3.forward);
		Run("key Space");
		Run("frames 200");
		Assert.True(Obj("Boss").GetComponent<BossBehaviour>().panic);
		Assert.True(Obj("Hostage").GetComponent<EnemyScript>().currentHealth <= 0);
		Assert.True(Failed());
	}
}
