/*
 * Drives the booted game through the host's typed commands (click, drag, tap, key, frames, screen)
 * and checks scene objects, static game state and the server's gang records. Each test gets its
 * own LocalServer and temporary prefs file. StartMission seeds progress, registers a gang and
 * stops on a briefing, and Begin must follow before any shot, turn or pause counts. Shoot and Turn
 * rely on the default mission's layout, where a fixed drag carries the aim from one of its three
 * enemies to the next. KillEveryone and WinThenNextToTheMenu chain these steps into a full win.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using static Play;

// The in-mission jobs, the level-end ad on the result, and what the return to the menu brings (rate-us, the guided first gun
// purchase), each played from the start through the host's typed commands, then the rules they rest on (damage and
// headshots, clip and reload, win and fail, rewards).
public class MissionTests : IDisposable
{
	/// <summary>
	/// xUnit builds a new instance for each test, so every test starts its own server, which
	/// Dispose stops and one test restarts partway through.
	/// </summary>
	readonly LocalServer server = new LocalServer();
	/// <summary>
	/// A fresh temporary path that Play.Progress seeds and HostRunner.Boot is given, so no test
	/// sees another's saved progress; Dispose deletes it.
	/// </summary>
	readonly string prefs = Path.GetTempFileName();

	public void Dispose()
	{
		// A mission's last server call may still be on its way; the server finishes it before it stops.
		System.Threading.Thread.Sleep(300);
		server.Dispose();
		File.Delete(prefs);
	}

	// Boots with the tutorials done or not and registers a new gang; on the menu, Play opens the episode of the level after
	// `latest` and its level pane plays it, or Play goes to the first tutorial mission. Ends on the briefing.
	void StartMission(int latest = 5, bool tutorialsDone = true)
	{
		// Seeded before the boot so the game starts with `latest` as its latest level and the
		// tutorial flag as given.
		Play.Progress(prefs, latest, tutorialsDone);
		HostRunner.Boot(prefs);
		// The wait ends only once the register screen exists and rests at the origin; the 40
		// frames after let it settle before the name is typed.
		LocalServer.Until(() => GameObject.Find("RegisterScreen") != null && GameObject.Find("RegisterScreen").transform.localPosition == Vector3.zero);
		Run("frames 40");
		Run("type Snipers");
		Run("click ConfirmButton");
		LocalServer.Until(() => Application.loadedLevelName == "Menu");
		Run("frames 60");
		if (tutorialsDone)
		{
			// Levels below 10 sit in episode 1 and the rest in episode 2: latest 5 opens episode
			// 1, while latest 10 or 21 opens episode 2.
			MenuRun.Episode(latest < 10 ? 1 : 2);
			Run("click LevelPlayButton");
		}
		else
			Run("click PlayButton");
		// Any scene named Level-something ends the wait, so the tutorial's Level0 and the campaign
		// levels share it; the 80 frames let the briefing settle before Begin.
		LocalServer.Until(() => Application.loadedLevelName.StartsWith("Level") && Shown("Begin"));
		Run("frames 80");
	}

	/// <summary>
	/// Presses the briefing's Begin and allows 5 frames for the HUD to take over; escape does
	/// nothing before this (see Rule_pause_waits_for_Begin).
	/// </summary>
	void Begin()
	{
		Run("click Begin");
		Run("frames 5");
	}

	// The view follows the finger with a lag: a drag of 220 px turns the camera 3 degrees; the tap that follows settles it there.
	static void Turn(float dx)
	{
		// dx is in pixels and positive turns right: from the start, Turn(220) moves the aim from
		// Enemy1 to Enemy2, and two Turn(-220) then reach Enemy3.
		Run("drag " + dx + " 0");
		Run("tap 0 0");
		Run("frames 2");
	}

	/// <summary>
	/// Fires through the HUD button and lets 60 frames pass so the caller can check health or the
	/// clip count right after.
	/// </summary>
	static void Shoot()
	{
		Run("click FireButton");
		Run("frames 60");
	}

	/// <summary>
	/// Finds the object by name and returns its EnemyScript; Enemy1 to Enemy3 are the default
	/// mission's three enemies.
	/// </summary>
	static EnemyScript Enemy(string name) { return Obj(name).GetComponent<EnemyScript>(); }
	/// <summary>
	/// The one MouseLook in the scene sits on the player camera, so zoom state and camera angles
	/// are read through it.
	/// </summary>
	static MouseLook Look() { return UnityEngine.Object.FindObjectOfType<MouseLook>(); }

	// ---- one test per job ----

	[Fact]
	public void the_briefing_shows_the_mission_and_Begin_starts_it()
	{
		StartMission();
		// latest 5 gives MISSION 6, the level after it, on the briefing, and the HUD stays hidden
		// until Begin.
		Assert.Contains("MISSION 6", Run("screen"));
		Assert.False(Shown("HudItems"));
		Begin();
		Assert.True(Constants.BeginPressed);
		Assert.False(Shown("Briefing"));
		Assert.True(Shown("HudItems"));
		Assert.True(Shown("ZoomButton"));
	}

	[Fact]
	public void dragging_turns_the_camera_onto_another_enemy()
	{
		StartMission();
		Begin();
		Transform cam = Look().transform;
		// A ray along the camera's forward axis must hit a collider named head; a miss yields an
		// empty string, which fails the check.
		Assert.Equal("head", Physics.Raycast(cam.position, cam.forward, out RaycastHit first) ? first.collider.name.ToLower() : "");
		Run("frames 60");
		// Splitting the screen dump on the arrow marker gives one more piece than there are
		// markers, so three arrows give four pieces.
		Assert.Equal(3, Run("screen").Split("drawn: EnemyArrow").Length - 1);
		Turn(220);
		// The yaw is rounded to one decimal before comparing, so any angle that rounds to 3.0
		// passes.
		Assert.Equal(3f, cam.localEulerAngles.y, 1);
		Assert.True(Physics.Raycast(cam.position, cam.forward, out RaycastHit hit));
		Assert.Equal("Enemy2", hit.collider.name);
		// a long drag turns the view the way the finger goes, right and then back left
		Run("drag 600 0");
		Run("frames 30");
		// Unity reports localEulerAngles from 0 to 360, so the later range check also needs the
		// swing back to stop short of passing straight ahead into the 350s.
		float right = cam.localEulerAngles.y;
		Assert.InRange(right, 15f, 30f);
		Run("drag -600 0");
		Run("frames 30");
		Assert.InRange(cam.localEulerAngles.y, 0f, right - 10f);
	}

	[Fact]
	public void the_zoom_button_brings_the_scope_in_and_out()
	{
		StartMission();
		Begin();
		// The Camera sits on the same object as MouseLook.
		Camera camera = Look().GetComponent<Camera>();
		Run("click ZoomButton");
		Run("frames 50");
		Assert.True(Look().isZoomed);
		Assert.True(Shown("Scope"));
		// Zoomed in, the field of view is below 40; a 3000 px drag on the slider then narrows it
		// by more than 10 degrees more.
		Assert.True(camera.fieldOfView < 40);
		float fov = camera.fieldOfView;
		// The third argument names the ZoomSlider as the drag's target.
		Run("drag 0 3000 ZoomSlider");
		Run("frames 50");
		Assert.True(camera.fieldOfView < fov - 10);
		Run("click ZoomButton");
		Assert.False(Look().isZoomed);
		Assert.False(Shown("Scope"));
		// Zooming out restores exactly 60 degrees, whatever the slider had set.
		Assert.Equal(60f, camera.fieldOfView);
	}

	[Fact]
	public void shots_hit_headshots_count_an_empty_clip_reloads_and_the_last_kill_plays_the_kill_shot()
	{
		StartMission();
		Begin();
		Shoot();
		Assert.Equal(-10f, Enemy("Enemy1").currentHealth); // 110 - 2 x 60: a headshot doubles the gun's damage
		Assert.Equal(1, Constants.HeadShots);
		// The aim moves to Enemy2.
		Turn(220);
		Shoot();
		Assert.Equal(50f, Enemy("Enemy2").currentHealth); // 110 - 60: the second gun's body shot
		// A second body shot takes Enemy2 from 50 to -10; two left turns then reach Enemy3.
		Shoot();
		Turn(-220);
		Turn(-220);
		Shoot();
		Assert.Equal(50f, Enemy("Enemy3").currentHealth);
		// Four shots have emptied the clip: one at Enemy1, two at Enemy2 and one at Enemy3.
		Assert.Equal("0", Obj("GunBullets").GetComponent<UnityEngine.UI.Text>().text);
		Shoot();
		// A shot on the empty clip deals no damage, so Enemy3 stays at 50.
		Assert.Equal(50f, Enemy("Enemy3").currentHealth);
		Run("frames 120");
		// After 120 frames the reload has filled the clip back to 4.
		Assert.Equal("4", Obj("GunBullets").GetComponent<UnityEngine.UI.Text>().text);
		// Clicked without Shoot's wait: a 60-point body shot takes Enemy3 from 50 to -10, the last
		// kill, and the kill shot is active on the same frame.
		Run("click FireButton");
		Assert.True(Constants.KillShotActive);
		// The kill shot plays out before the result appears, hence the long limit.
		Until(() => Shown("LevelWinFail"), 6000);
		Assert.True(Shown("WinTitle"));
		// replayed, Begin pressed at once and a shot as soon as the gun is drawn hit too
		Run("frames 400");
		Run("click RetryButton");
		LocalServer.Until(() => Shown("Begin"));
		Begin();
		// Only 15 frames after Begin, far fewer than the 80 that StartMission waits, yet the
		// headshot still takes Enemy1 to -10.
		Run("frames 15");
		Shoot();
		Assert.Equal(-10f, Enemy("Enemy1").currentHealth);
	}

	[Fact]
	public void a_sticky_bullet_sticks_a_light_to_the_enemy_that_then_explodes()
	{
		StartMission();
		Begin();
		Run("click StickyButton");
		// Fetched after the click, because the sticky shot is what puts the light under Enemy1;
		// the light is on and the enemy dead at once, and off 95 frames later.
		StickyBulletLight light = Obj("Enemy1").GetComponentInChildren<StickyBulletLight>();
		Assert.True(light.GetComponent<Light>().enabled);
		Assert.True(Enemy("Enemy1").currentHealth <= 0);
		Run("frames 95");
		Assert.False(light.GetComponent<Light>().enabled);
	}

	[Fact]
	public void slow_motion_drains_the_breath_bar_then_it_refills()
	{
		StartMission();
		Begin();
		Run("click SloMoButton");
		Run("frames 5");
		// Slow motion scales time to 0.1, checked to three decimals, and hides its own button
		// while it runs.
		Assert.Equal(0.1f, Time.timeScale, 3);
		Assert.False(Shown("SloMoButton"));
		// Time returns to 1 and the button comes back within the limits, by which point the breath
		// bar reads full to one decimal.
		Until(() => Time.timeScale == 1f, 1000);
		Until(() => Shown("SloMoButton"), 1000);
		Assert.Equal(1f, Obj("BreathBar").GetComponent<UnityEngine.UI.Image>().fillAmount, 1);
	}

	[Fact]
	public void air_strike_and_mines_kill_the_enemies_coming_through_and_the_shield_stops_their_fire()
	{
		// latest 21 plays the mission whose enemies come through, so the test waits for more than
		// two spawns before using the strikes.
		StartMission(21);
		Begin();
		Until(() => Constants.totalSpawn > 2, 3000);
		// The remaining count is read again before each strike, so a drop shows that this strike
		// made a kill.
		int remaining = LMC.g_enemyUnitsRemaining;
		Run("click AirStrikeButton");
		Until(() => LMC.g_enemyUnitsRemaining < remaining, 600);
		// One air strike drops ten bombs.
		Assert.Equal(10, UnityEngine.Object.FindObjectsOfType<AirStrikeBomb>().Length);
		remaining = LMC.g_enemyUnitsRemaining;
		Run("click MinesButton");
		Until(() => LMC.g_enemyUnitsRemaining < remaining, 600);
		// No bullet was fired, so both kills came from the air strike and the mines.
		Assert.Equal(0, Constants.Bullet_Fired);
		float health = HealthManager.HealthValue;
		Run("click ShieldButton");
		// Damage dealt straight to the player while the shield is up leaves health unchanged.
		UnityEngine.Object.FindObjectOfType<PlayerScript>().setDamage(10);
		Assert.Equal(health, HealthManager.HealthValue);
	}

	[Fact]
	public void escape_pauses_and_resumes_the_mission()
	{
		StartMission();
		Begin();
		Run("key Escape");
		// One frame lets the key take effect; pausing sets the time scale to 0, and the screen
		// dump shows PAUSED.
		Run("frames 1");
		Assert.True(Methods.isPaused());
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("PAUSED", Run("screen"));
		Run("key Escape");
		Run("frames 1");
		Assert.False(Methods.isPaused());
		// The pause flag clears after one frame, but the panel is checked only after a second.
		Run("frames 1");
		Assert.False(Shown("PausePanel"));
		Run("click PauseButton");
		Assert.True(Shown("PausePanel"));
		Run("click ResumeButton");
		Run("frames 1");
		Assert.False(Methods.isPaused());
		Assert.False(Shown("PausePanel"));
	}

	[Fact]
	public void the_enemies_fire_wears_the_player_down_to_the_fail_screen()
	{
		StartMission();
		Begin();
		float health = HealthManager.HealthValue;
		// 200 frames of enemy fire lower health without the player shooting at all.
		Run("frames 200");
		Assert.True(HealthManager.HealthValue < health);
		// every volley that hits flashes the hit sprite, the later ones too
		Until(() => !Shown("HitSprite"), 150);
		Until(() => Shown("HitSprite"), 150);
		Until(() => Shown("LevelWinFail"), 6000);
		Assert.True(Constants.isGameOver);
		Assert.True(Shown("LoseTitle"));
		Run("frames 5");
		Assert.True(HealthManager.HealthPercentage < 0.001f); // the killing hit is not undone
		// A failed mission pays a total reward of 0.
		Assert.Equal("0", Obj("TotalReward").GetComponent<UnityEngine.UI.Text>().text);
		string screen = Run("screen");
		Assert.Contains("RetryButton", screen);
		Assert.Contains("MenuButton", screen);
		// Failing offers Retry and Menu but no Next.
		Assert.DoesNotContain("NextButton", screen);
	}

	[Fact]
	public void shooting_the_civilian_fails_the_mission()
	{
		StartMission();
		Begin();
		// Two right turns, 440 px in all, bring the civilian into view along with its warning.
		Turn(220);
		Turn(220);
		Run("frames 10");
		Assert.True(Shown("CivilianWarning"));
		Run("click ZoomButton");
		Run("frames 50");
		Shoot();
		Until(() => Shown("LevelWinFail"), 300);
		Assert.True(Shown("LoseTitle"));
		// Once the result shows, the zoom slider is gone from the screen dump.
		Assert.DoesNotContain("ZoomSlider", Run("screen"));
	}

	[Fact]
	public void the_boss_running_off_at_the_first_shot_fails_the_mission()
	{
		// latest 10 opens episode 2 and the boss mission; one shot makes the boss panic.
		StartMission(10);
		Begin();
		Shoot();
		Assert.True(Obj("Boss").GetComponent<BossBehaviour>().panic);
		Until(() => Shown("LevelWinFail"), 300);
		// The boss object is deactivated once he has run off.
		Assert.False(Obj("Boss").activeSelf);
		Assert.True(Shown("LoseTitle"));
	}

	[Fact]
	public void winning_shows_the_rewards_and_the_server_gang_gains_them()
	{
		StartMission();
		// Read from the server's first gang before Begin, so the win's payout can be measured
		// against it.
		int cash = GameServer.State.gangs[0].CashInHand;
		Begin();
		KillEveryone();
		Assert.True(Shown("WinTitle"));
		string screen = Run("screen");
		Assert.True(screen.Contains("NextButton") && screen.Contains("RetryButton") && screen.Contains("MenuButton"));
		// The server's cash changes some time after the result shows, so the test waits for the
		// change before comparing.
		LocalServer.Until(() => GameServer.State.gangs[0].CashInHand != cash);
		int reward = int.Parse(Obj("TotalReward").GetComponent<UnityEngine.UI.Text>().text);
		Assert.True(reward > 0);
		// Server cash rises by exactly the reward shown, and that same reward becomes the
		// leaderboard score.
		Assert.Equal(cash + reward, GameServer.State.gangs[0].CashInHand);
		Assert.Equal(reward, PreferenceManager.getLeaderBoardScore());
	}

	[Fact]
	public void the_level_end_cross_promotion_shows_on_the_result_and_a_tap_or_its_close_hides_it()
	{
		StartMission();
		Begin();
		KillEveryone();
		Run("frames 10");
		Assert.Contains("LevelEndAd", Run("screen"));
		// Run returns the host's output for the command, so the ad click is checked by the action
		// line it prints.
		Assert.Contains("CrosspromotionAction GetItNow", Run("click LevelEndAd"));
		Assert.DoesNotContain("LevelEndAd", Run("screen"));
		Run("frames 400");
		Run("click RetryButton");
		LocalServer.Until(() => Shown("Begin"));
		Run("frames 80");
		Begin();
		KillEveryone();
		Run("frames 10");
		// The second win shows the ad again; its close button logs Cancel instead of GetItNow.
		Assert.Contains("CrosspromotionAction Cancel", Run("click LevelEndAdClose"));
		Assert.DoesNotContain("LevelEndAd", Run("screen"));
	}

	[Fact]
	public void retry_replays_the_mission_and_menu_goes_back()
	{
		StartMission();
		Begin();
		KillEveryone();
		Run("frames 400");
		Run("click RetryButton");
		// Retry reloads the same scene, Level5 for latest 5, back to its briefing.
		LocalServer.Until(() => Application.loadedLevelName == "Level5" && Shown("Begin"));
		Run("frames 80");
		Begin();
		KillEveryone();
		Run("frames 400");
		Run("click MenuButton");
		LocalServer.Until(() => Application.loadedLevelName == "Menu");
	}

	[Fact]
	public void retry_without_the_server_or_without_energy_goes_back_to_the_menu()
	{
		StartMission();
		Begin();
		KillEveryone();
		Run("frames 400");
		// With the server stopped, Retry goes to the menu instead of replaying.
		GameServer.Stop();
		Run("click RetryButton");
		LocalServer.Until(() => Application.loadedLevelName == "Menu");
		// The restarted server serves the second half, which plays on from the menu without a new
		// boot.
		server.Restart();
		Run("frames 60");
		MenuRun.Episode(1);
		Run("click LevelPlayButton");
		LocalServer.Until(() => Shown("Begin"));
		Run("frames 80");
		Begin();
		KillEveryone();
		Run("frames 400");
		// With energy set to 5, Retry does not log Victory:Next and goes back to the menu.
		EnergyManager.SetEnergyValues(5);
		Assert.DoesNotContain("Victory:Next", Run("click RetryButton"));
		LocalServer.Until(() => Application.loadedLevelName == "Menu");
	}

	[Fact]
	public void back_from_a_mission_past_level_5_rate_us_asks_and_yes_pays_thirty_gold()
	{
		// latest 5 plays mission 6, which is past level 5, so returning to the menu asks for a
		// rating.
		StartMission();
		WinThenNextToTheMenu();
		Until(() => MenuRun.Shown("RateUs"), 400);
		int gold = ServerPreference.GetGold();
		Assert.Contains("OpenURL market://", Run("click RateYes"));
		Assert.Equal(gold + 30, ServerPreference.GetGold());
		Assert.True(PreferenceManager.HasRatedUs);
	}

	[Fact]
	public void back_from_mission_3_the_gun_buy_tutorial_guides_the_first_purchase()
	{
		// latest 2 plays mission 3; after the win the menu opens the gun-buying guide, and each
		// click below moves it on one step.
		StartMission(2);
		WinThenNextToTheMenu();
		Until(() => MenuRun.Active("GunWelcomeGuide"), 400);
		MenuRun.Do("click GunWelcomeStoreButton", "frames 80");
		Assert.True(MenuRun.Active("GunSelectionGuide") && MenuRun.Active("WeaponSwipeGuide"));
		MenuRun.Do("click Gun1");
		Assert.True(MenuRun.Active("GunBuyGuide"));
		int cash = ServerPreference.GetCash();
		MenuRun.Do("click ButtonBuyGun");
		Assert.True(MenuRun.Active("GunEquipGuide"));
		// The first gun costs 500 cash.
		Assert.Equal(cash - 500, ServerPreference.GetCash());
		MenuRun.Do("click ButtonEquipGun");
		Assert.True(MenuRun.Active("GunBuyConfirmationGuide"));
		MenuRun.Do("click GunBuyDoneButton");
		Assert.True(MenuRun.Active("GunPlayGuide"));
		Assert.True(Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun());
		MenuRun.Do("frames 60", "click LevelPlayButton");
		// Winning Level2, mission 3, makes Level3 the next level, which is where Play now leads.
		Assert.Equal("Level3", SwitchScreenScript.Target);
	}

	[Fact]
	public void a_squad_button_moves_the_sniper_to_that_member()
	{
		StartMission();
		Begin();
		// The clip text is saved before the switch and compared once the new member has had 120
		// more frames.
		string clip = Obj("GunCapacity").GetComponent<UnityEngine.UI.Text>().text;
		Run("click Squad2");
		Run("frames 60");
		PlayerScript player = UnityEngine.Object.FindObjectOfType<PlayerScript>();
		Assert.Equal(Obj("SquadPosition2").transform.position, player.transform.position);
		// The player stands at SquadPosition2 and takes that member's max health of 120.
		Assert.Equal(120f, player.MaxHealth);
		Run("frames 120");
		Assert.Equal(clip, Obj("GunCapacity").GetComponent<UnityEngine.UI.Text>().text); // the member takes up the equipped gun
	}

	[Fact]
	public void the_first_mission_teaches_drag_zoom_and_fire()
	{
		// With the tutorials not done, Play loads Level0, whose prompts come in the order drag,
		// zoom, fire, each after the action before it.
		StartMission(1, false);
		Assert.Equal("Level0", Application.loadedLevelName);
		Begin();
		Assert.True(Shown("DragPrompt"));
		Turn(220);
		Run("frames 10");
		Assert.True(Shown("ZoomPrompt"));
		Run("click ZoomButton");
		Run("frames 40");
		Assert.True(Shown("FirePrompt"));
		Run("click FireButton");
		Until(() => Shown("LevelWinFail"), 6000);
		Run("frames 400");
		Run("click NextButton");
		// Next from the tutorial's result loads Level1.
		LocalServer.Until(() => Application.loadedLevelName == "Level1");
	}

	[Fact]
	public void in_the_fifth_mission_the_raised_shield_asks_for_squad_2_which_turns_to_an_enemy()
	{
		StartMission(4);
		// The squad-change tutorial flag is cleared after the boot, so the prompt shows whatever
		// the seeded progress says.
		Sniper3DTutorialPreferenceManager.SetHasBeenThroughSquadChangeTutorial(false);
		Begin();
		Assert.False(Shown("SquadPrompt"));
		Run("click ShieldButton");
		Until(() => Shown("SquadPrompt"), 200);
		// Civilian1 is moved in front of the player before the switch, so the check below shows
		// that the switch turns to an enemy anyway.
		Obj("Civilian1").transform.position = new Vector3(1, 0, 12); // the nearest person is a civilian
		Run("click Squad2");
		Run("frames 120");
		Assert.True(Sniper3DTutorialPreferenceManager.GetHasBeenThroughSquadChangeTutorial());
		Transform cam = Look().transform;
		EnemyScript[] people = UnityEngine.Object.FindObjectsOfType<EnemyScript>();
		// Sorted by the angle between the camera's forward axis and the direction to each person,
		// smallest first, so people[0] is the one most centred in view.
		Array.Sort(people, (a, b) => Vector3.Angle(cam.forward, a.transform.position - cam.position).CompareTo(Vector3.Angle(cam.forward, b.transform.position - cam.position)));
		Assert.False(people[0].isCivilian);
	}

	// ---- the rules the jobs rest on ----

	[Fact]
	public void Rule_the_mission_is_won_when_every_enemy_is_dead_civilians_aside()
	{
		StartMission();
		// The default mission counts three enemies.
		Assert.Equal(3, UnityEngine.Object.FindObjectOfType<Sniper3DEnemyHandler>().totalEnemies);
		Begin();
		Assert.True(Enemy("Enemy1").setDamage(1000, Vector3.zero));
		Assert.True(Enemy("Enemy2").setDamage(1000, Vector3.zero));
		// Two kills and 200 frames later there is still no result, because Enemy3 lives.
		Run("frames 200");
		Assert.False(Shown("LevelWinFail"));
		Assert.True(Enemy("Enemy3").setDamage(1000, Vector3.zero));
		Until(() => Shown("LevelWinFail"), 300);
		// isGameOver stays false on a win; it is set on the fail path instead.
		Assert.False(Constants.isGameOver);
		Assert.True(Shown("WinTitle"));
	}

	[Fact]
	public void Rule_pause_waits_for_Begin()
	{
		StartMission();
		// Escape on the briefing, before Begin, does not pause.
		Run("key Escape");
		Run("frames 1");
		Assert.False(Methods.isPaused());
	}

	[Fact]
	public void Rule_in_the_first_missions_enemies_hold_fire_until_the_first_shot()
	{
		// latest 3 plays Level3, where 300 frames pass without damage until the player fires.
		StartMission(3);
		Assert.Equal("Level3", Application.loadedLevelName);
		Begin();
		float health = HealthManager.HealthValue;
		Run("frames 300");
		Assert.Equal(health, HealthManager.HealthValue);
		Shoot();
		Run("frames 200");
		Assert.True(HealthManager.HealthValue < health);
	}

	// Wins the mission and goes on by the result screen's Next to the menu.
	void WinThenNextToTheMenu()
	{
		Begin();
		KillEveryone();
		Run("frames 400");
		Run("click NextButton");
		LocalServer.Until(() => Application.loadedLevelName == "Menu");
	}

	/// <summary>
	/// Repeats the damage test's sequence: a headshot on Enemy1, two shots on Enemy2, one on
	/// Enemy3, a shot on the empty clip, the reload wait and then the final kill.
	/// </summary>
	void KillEveryone()
	{
		Shoot();
		Turn(220);
		Shoot();
		Shoot();
		Turn(-220);
		Turn(-220);
		Shoot();
		Shoot();
		Run("frames 120");
		Run("click FireButton");
		Until(() => Shown("LevelWinFail"), 6000);
		Assert.True(Shown("WinTitle"));
	}
}
