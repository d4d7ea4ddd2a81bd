// Stands in for the mission scenes "Level0".."Level19": the sniper (player, camera, guns), the HUD with its
// result screen, the sound container, pools, the placed enemies and civilian of src/Data/Levels.json, the squad
// positions and the tutorial prompts.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	public class LevelLayout
	{
		public EnemyDO enemy;
		public float[][] enemies;
		public float[][] civilians;
		public float civilianHealth;
		public float[] tutorialEnemy;
		public float[][] boss;
	}

	public class LevelTable
	{
		public LevelLayout[] levels;
	}

	const float EyeHeight = 2.05f;

	[Scene("Level0")] [Scene("Level1")] [Scene("Level2")] [Scene("Level3")] [Scene("Level4")]
	[Scene("Level5")] [Scene("Level6")] [Scene("Level7")] [Scene("Level8")] [Scene("Level9")]
	[Scene("Level10")] [Scene("Level11")] [Scene("Level12")] [Scene("Level13")] [Scene("Level14")]
	[Scene("Level15")] [Scene("Level16")] [Scene("Level17")] [Scene("Level18")] [Scene("Level19")]
	static void Level(string name)
	{
		int number = int.Parse(name.Substring("Level".Length));
		LevelLayout layout = Kit.Data(new LevelTable(), "Levels").levels[number];
		// A campaign level has no level data (a mode scene loads its own after this), so none is left from the last.
		LMC.currentLevelData = null;

		AudioSource Sound(string name, GameObject parent)
		{
			return Kit.Add<AudioSource>(Kit.Obj(name, parent));
		}
		Vector3 Pos(float[] p)
		{
			return new Vector3(p[0], p[1], p[2]);
		}

		// The sniper: the player root, the camera parent (swayed while zoomed) and the camera
		GameObject player = Kit.Obj("Player", null, "Player");
		Kit.Add<NavMeshAgent>(player);
		Kit.Add<SquadMemberInitializer>(player);
		Timer timer = Kit.Add<Timer>(player);
		GameObject cameraParent = Kit.Obj("CameraParent", player);
		cameraParent.transform.localPosition = new Vector3(0, EyeHeight, 0);
		GameObject cam = Kit.Obj("MainCamera", cameraParent, "MainCamera");
		Kit.Add<Camera>(cam, c => c.fieldOfView = 60);
		Kit.Add<CameraFade>(cam);
		Kit.Add<DummyScript>(Kit.Obj("Dummy", cam));
		Kit.Add<EmptyScript>(Kit.Obj("Empty", cam));
		GameObject castPoint = Kit.Obj("BulletCastPoint", cam);

		GameObject sniper = Kit.Obj("Sniper", cam);
		Animator sniperAnimator = Kit.Add<Animator>(sniper);
		Kit.Add<SkinnedMeshRenderer>(Kit.Obj("SniperModel", sniper));
		GameObject guns = Kit.Obj("Guns", cam);
		GameObject[] gunSections = new GameObject[12];
		AudioSource[] gunSounds = new AudioSource[12];
		for (int i = 0; i < 12; i++)
		{
			gunSections[i] = Kit.Obj("Gun" + (i + 1), guns);
			Kit.Add<Sniper3DCannonEmitPoint>(Kit.Obj("EmitPoint", gunSections[i]));
			gunSounds[i] = Sound("GunSound" + (i + 1), guns);
		}
		GameObject killShotBullet = Kit.Obj("KillShotBullet", cam, null, false);
		Kit.Obj("Fire Burst", killShotBullet);
		GameObject killshotShell = Kit.Obj("KillShotShell", killShotBullet);
		Kit.Add<MeshRenderer>(killshotShell);
		GameObject stickyBullet = Kit.Obj("StickyBullet", cam, null, false);
		Kit.Add<MeshRenderer>(Kit.Obj("StickyBulletModel", stickyBullet));
		GameObject stickyBulletLight = Kit.Obj("StickyBulletLight", stickyBullet);
		Kit.Add<Light>(stickyBulletLight);
		Kit.Add<StickyBulletLight>(stickyBulletLight);
		GameObject stickyLightPrefab = Kit.Prefab("StickyLight");
		Kit.Add<Light>(stickyLightPrefab);
		Kit.Add<StickyBulletLight>(stickyLightPrefab);

		// The gestures that turn the camera
		GameObject gestures = Kit.Obj("Gestures");
		DragRecognizer drag = Kit.Add<DragRecognizer>(gestures);
		Kit.Add<FingerDownDetector>(gestures);

		// The HUD: items shown after Begin (the scope among them), pause panel, banners, bars, squad buttons
		GameObject hudObj = Kit.Obj("HUD", null, "Hud");
		GameObject hudItems = Kit.Obj("HudItems", hudObj, null, false);
		GameObject gameItems = Kit.Obj("GameItems", hudObj, null, false);
		GameObject scope = Kit.Obj("Scope", gameItems, null, false);
		GameObject slider = Kit.Obj("ZoomSlider", scope);

		// The briefing with its Begin button
		GameObject briefing = Kit.Obj("Briefing", hudObj);
		Kit.Data(Kit.Add<Sniper3dEpisodeInfo>(Kit.Obj("EpisodeInfo")), "Sniper3dEpisodeInfo");
		Kit.Text("MissionTitle", briefing, Title(name));
		Kit.Text("Objective", briefing, "Eliminate every enemy. Don't shoot civilians.");

		MouseLook look = Kit.Add<MouseLook>(cam, m => {
			m._SniperAnimator = sniperAnimator;
			m.Guns = guns;
			m.GunsSection = gunSections;
			m.gunSounds = gunSounds;
			m.gunCapacity = Kit.Text("GunCapacity", gameItems, "");
			m.gunBullets = Kit.Text("GunBullets", gameItems, "");
			m.drag = drag;
			m.bulletCastPoint = castPoint.transform;
			m.shellTransform = guns.transform;
			m.killShotBullet = killShotBullet;
			m.killshotShell = killshotShell;
			m.KillShotCamera = Kit.Add<Animation>(Kit.Obj("KillShotCamera", cameraParent));
			m.stickmanModel = Kit.Obj("StickmanModel", cam, null, false);
			m.BulletHitSound = Sound("BulletHitSound", cam);
			m.SloMoSound = Sound("SloMoSound", cam);
			m._bulletType = new MouseLook.BulletType {
				NormalBullet = Kit.Obj("NormalBullet", killShotBullet),
				StickyBullet = stickyBullet,
				StickyBulletExplosion = Kit.Obj("StickyBulletExplosion", cam, null, false),
				StickbulletLight = stickyLightPrefab
			};
			m.CameraParent = cameraParent;
			m.beginScreen = briefing;
			m.promoPanel = Kit.Obj("PromoPanel", hudObj, null, false);
			m.noZoomSensitivity = 2;
			m.zoomSensitivity = 2;
			m.overrideStability = true;
			m.maxStabilityOffset = 1;
			m.Stability = 0.5f;
		});
		ScopeZoomScript zoomSlider = Kit.Add<ScopeZoomScript>(slider, s => s.look = look);
		look.scopeSlider = zoomSlider;
		// The zoom slider is held while it is dragged; the FIRE and sticky buttons fire on press and stop on release.
		Kit.Add<tk2dUIItem>(slider, i => { i.sendMessageTarget = slider; i.SendMessageOnDownMethodName = "ButtonDown"; i.SendMessageOnUpMethodName = "ButtonUp"; });
		GameObject fire = Kit.Obj("FireButton", gameItems);
		Kit.Add<Text>(fire, t => t.text = "FIRE");
		Kit.Add<tk2dUIItem>(fire, i => { i.sendMessageTarget = cam; i.SendMessageOnDownMethodName = "onDown"; i.SendMessageOnUpMethodName = "onUp"; });
		Kit.Button("Begin", briefing, look.OnBeginPressed, "BEGIN");

		// The squad: four sniper positions and the camera that glides between them
		GameObject squadObj = Kit.Obj("SquadSwitcher");
		Transform[] positions = new Transform[4];
		for (int i = 0; i < 4; i++)
		{
			GameObject p = Kit.Obj("SquadPosition" + (i + 1));
			p.transform.position = new Vector3(i * 4f, 0, 0);
			GameObject camPose = Kit.Obj("CameraPose", p);
			camPose.transform.localPosition = new Vector3(0, EyeHeight, 0);
			int id = i;
			Kit.Add<SquadMemberData>(p, d => { d.mainCameraTransform = camPose.transform; d.SquadMemberId = (SquadMembersStats.SquadMember)id; });
			positions[i] = p.transform;
		}
		GameObject switcherCamera = Kit.Obj("SwitcherCamera", squadObj, null, false);
		SquadSwitcher switcher = Kit.Add<SquadSwitcher>(squadObj, s => { s._playerPositions = positions; s.SwitcherCamera = Kit.Add<Camera>(switcherCamera); });

		// The result screen: inactive until the HUD shows it
		GameObject result = Kit.Obj("LevelWinFail", null, null, false);
		LevelWinFail winFail = Kit.Add<LevelWinFail>(result, w => {
			w.MainScreen = Kit.Panel("MainScreen", result);
			w.BottomArea = Kit.Panel("BottomArea", result);
			w.MissionCash = Kit.Panel("MissionCash", result);
			w.TimeBonusCash = Kit.Panel("TimeBonusCash", result);
			w.AccuracyCash = Kit.Panel("AccuracyCash", result);
			w.HeadShotCash = Kit.Panel("HeadShotCash", result);
			w.retryOnlyDialouge = Kit.Panel("RetryOnlyDialog", result);
			w.bgscreenWin = Kit.Obj("WinBackground", result, null, false);
			w.bgscreenFail = Kit.Obj("FailBackground", result, null, false);
			w.WinTitle = Kit.Text("WinTitle", result, "MISSION COMPLETE", false).gameObject;
			w.LoseTitle = Kit.Text("LoseTitle", result, "MISSION FAILED", false).gameObject;
			w.CashReward = Kit.Text("CashReward", result, "0");
			w.TimeBonusText = Kit.Text("TimeBonus", result, "0");
			w.AccuracyText = Kit.Text("Accuracy", result, "0");
			w.HeadShots = Kit.Text("HeadShots", result, "0");
			w.TotalReward = Kit.Text("TotalReward", result, "0");
			w.TotalRewardGems = Kit.Text("TotalRewardGems", result, "0");
			w.HudItems = hudItems;
			w.GameItems = gameItems;
			w.ControlScript = look;
		});
		winFail.WinContextComponents = new Transform[] { Kit.Button("NextButton", result, winFail.OnNext, "NEXT").transform };
		Kit.Button("RetryButton", result, winFail.OnRetry, "RETRY");
		winFail.MenuButton = Kit.Button("MenuButton", result, winFail.OnMainMenu, "MENU");

		GameObject pausePanel = Kit.Obj("PausePanel", hudObj, null, false);
		Kit.Add<Text>(pausePanel, t => t.text = "PAUSED");
		Kit.Button("ResumeButton", pausePanel, Kit.Add<PauseScript>(pausePanel).OnResume, "RESUME");

		HudScript hud = Kit.Add<HudScript>(hudObj, h => {
			h.hudItems = hudItems;
			h.gameItems = gameItems;
			h.TutorialPanel = Kit.Obj("TutorialPanel", hudObj, null, false);
			h.pausePanel = pausePanel;
			h.missionDetailDialog = Kit.Text("MissionDetailDialog", hudObj, "Mission details", false).gameObject;
			h.levelWinFail = result;
			h.healthBar = Kit.Add<Image>(Kit.Obj("HealthBar", hudItems));
			h.BreatherBar = Kit.Add<Image>(Kit.Obj("BreathBar", hudItems));
			h.enemiesLeft = Kit.Text("EnemiesLeft", hudItems, "");
			h.headShotBanner = Kit.Text("HeadShotBanner", hudItems, "HEADSHOT!", false).gameObject;
			h.distanceShotBanner = Kit.Text("DistanceShotBanner", hudItems, "DISTANCE SHOT!", false).gameObject;
			h.civilianWarning = Kit.Text("CivilianWarning", hudItems, "CIVILIAN! DON'T SHOOT", false).gameObject;
			h.stickyButton = Kit.Add<Image>(Kit.Obj("StickyButton", gameItems));
			Kit.Add<tk2dUIItem>(h.stickyButton.gameObject, i => { i.sendMessageTarget = cam; i.SendMessageOnDownMethodName = "onDownSticky"; i.SendMessageOnUpMethodName = "onUp"; });
			// Blank sprites stand in for the sticky button's pressed and released art; Unity's own
			// Sprite has no public constructor and is made with Sprite.Create from a texture.
			h.stickyPressedSprite = new Sprite();
			h.stickyUpSprite = new Sprite();
			h.scope = scope.transform;
		});
		Kit.Button("PauseButton", hudItems, hud.OnPausePressed, "PAUSE");
		Kit.Button("ZoomButton", gameItems, hud.ToggleZoom, "ZOOM");
		hud.sloMoButton = Kit.Button("SloMoButton", gameItems, hud.OnSloMoPressed, "SLOW-MO");
		UnityEngine.Events.UnityAction[] toggles = { switcher.ToggleToSquadMember1, switcher.ToggleToSquadMember2, switcher.ToggleToSquadMember3, switcher.ToggleToSquadMember4 };
		hud._squadButtons = new RectTransform[4];
		for (int i = 0; i < 4; i++)
			hud._squadButtons[i] = (RectTransform)Kit.Button("Squad" + (i + 1), gameItems, toggles[i], "SQUAD " + (i + 1)).transform;

		// The special powers: an air strike by a jet, a ring of mines, a shield
		GameObject jet = Kit.Obj("Jet", null, null, false);
		jet.transform.position = new Vector3(0, 30, -300);
		GameObject bomb = Kit.Prefab("Bomb");
		Kit.Add<MeshRenderer>(bomb);
		Kit.Add<AudioSource>(bomb);
		GameObject blast = Kit.Obj(Constants.N_A_EXPLOSION, bomb);
		Kit.Add<SphereCollider>(blast, c => { c.radius = 5; c.isTrigger = true; c.enabled = false; });
		AirStrikeScript airStrike = Kit.Add<AirStrikeScript>(Kit.Obj("AirStrike"), a => {
			a.player = player;
			a.jet = jet;
			a.bombPrefab = Kit.Add<AirStrikeBomb>(bomb, b => b.particles = Kit.Add<ParticleEmitter>(blast));
			a.jetSound = Sound("JetSound", jet);
			a.launchSound = Sound("LaunchSound", jet);
		});
		GameObject mine = Kit.Prefab("Mine");
		Kit.Add<MeshRenderer>(mine);
		Kit.Add<SphereCollider>(mine, c => { c.radius = 2; c.isTrigger = true; });
		PowerMineScript mines = Kit.Add<PowerMineScript>(Kit.Obj("Mines"), m => {
			m.player = player;
			m.minePrefab = Kit.Add<MineItemScript>(mine, i => i.particles = Kit.Add<ParticleEmitter>(mine));
		});
		GameObject shield = Kit.Obj("Shield", player);
		shield.tag = "PlayerSheild";
		shield.transform.localScale = Vector3.zero;
		Kit.Add<SphereCollider>(shield, c => { c.radius = 1.5f; c.isTrigger = true; });
		Kit.Add<Rigidbody>(shield, r => { r.isKinematic = true; r.useGravity = false; });
		// The squad-change mission: the raised shield reaches this trigger beside the sniper, which asks for squad 2
		if (number == 4)
		{
			GameObject squadCue = Kit.Obj("SquadChangeCue", player);
			squadCue.transform.localPosition = new Vector3(0, 1, 1.2f);
			Kit.Add<BoxCollider>(squadCue, c => { c.size = new Vector3(2, 2, 0.4f); c.isTrigger = true; });
			Kit.Add<TutorialSheildDisable>(squadCue);
		}
		Kit.Button("AirStrikeButton", gameItems, airStrike.launchStrike, "AIR STRIKE");
		Kit.Button("MinesButton", gameItems, mines.deployMines, "MINES");

		PlayerScript playerScript = Kit.Add<PlayerScript>(player, p => {
			p.shield = shield;
			p.timer = timer;
			p.hudScript = hud;
			p.guns = guns;
			p.controlScript = look;
			p.HUDItems = hudItems;
			p.GameItems = gameItems;
			p.hitSprite = Kit.Add<Image>(Kit.Obj("HitSprite", hudObj, null, false));
		});
		Kit.Button("ShieldButton", gameItems, playerScript.enableShield, "SHIELD");

		// The tutorial prompts, each shown alone when its step is forced
		GameObject tutorial = Kit.Obj("Tutorial", hudObj);
		Kit.Add<Sniper3DGameplayTutorialManager>(tutorial, t => {
			t.Drag = Kit.Text("DragPrompt", tutorial, "Drag to look around").gameObject;
			t.ZoomButton = Kit.Text("ZoomPrompt", tutorial, "Tap ZOOM").gameObject;
			t.ZoomScope = Kit.Text("ZoomScopePrompt", tutorial, "Slide to zoom the scope").gameObject;
			t.FireButton = Kit.Text("FirePrompt", tutorial, "Tap FIRE").gameObject;
			t.Elimination = Kit.Text("EliminationPrompt", tutorial, "Eliminate the target").gameObject;
			t.SlowMO = Kit.Text("SlowMoPrompt", tutorial, "Use SLOW-MO").gameObject;
			t.EnemyEscaped = Kit.Text("EnemyEscapedPrompt", tutorial, "The target escaped").gameObject;
			t.SquadMemberChange = Kit.Text("SquadPrompt", tutorial, "Switch to SQUAD 2").gameObject;
			t.Strafe = Kit.Text("StrafePrompt", tutorial, "Strafe").gameObject;
			t.Rotate = Kit.Text("RotatePrompt", tutorial, "Rotate").gameObject;
			t.MoveForward = Kit.Text("MoveForwardPrompt", tutorial, "Move forward").gameObject;
		});

		// Sounds, pools
		GameObject sounds = Kit.Obj("SoundContainer", null, "SoundContainer");
		Sound("AutoReload", sounds);
		Sound("SniperReload", sounds);
		GameObject splat = Kit.Prefab("BloodSplat");
		GameObject shell = Kit.Prefab("Shell");
		Kit.Add<PoolHandler>(Kit.Obj("PoolHandler"), p => {
			p.bslpatPrefab = Kit.Add<BloodSplatScript>(splat);
			p.bulletPrefab = Kit.Add<DestroyBullet>(shell);
			p.fireEffectPrefab = Kit.Add<FireEffectParticleScript>(Kit.Prefab("FireEffect"));
			p.electricEffectPrefab = Kit.Prefab("ElectricEffect");
			p.bulletHit = Kit.Add<BulletHit>(Kit.Prefab("BulletHit"));
			p.bulletExplode = Kit.Add<BulletExplosion>(Kit.Prefab("BulletExplosion"));
		});

		// The placed people: enemies that shoot back, the civilian, and the first mission's aim marker
		GameObject enemies = Kit.Obj("Enemies");
		Kit.Add<Sniper3DEnemyHandler>(enemies, h => h.enemyData = layout.enemy);
		GameObject Person(string name, float[] at, bool civilian, bool shoots = true)
		{
			if (!civilian)
			{
				EnemySoldierScript soldier = Gunman(name, enemies, at, shoots, true, false, false);
				soldier.GetComponent<PrisonerBehaviour>().IsBoss = !shoots;
				Arrow(soldier.gameObject);
				return soldier.gameObject;
			}
			GameObject go = Kit.Obj(name, enemies, "enemy");
			go.transform.position = Pos(at);
			Body(go, out GameObject head, out Animator animator, out GameObject healthBar);
			Kit.Add<EnemyScript>(go, e => {
				e.isCivilian = true;
				e.MAX_HEALTH = layout.civilianHealth;
				e.healthBar = healthBar;
			});
			return go;
		}
		for (int i = 0; i < layout.enemies.Length; i++)
			Person("Enemy" + (i + 1), layout.enemies[i], false);
		for (int i = 0; i < layout.civilians.Length; i++)
			Person("Civilian" + (i + 1), layout.civilians[i], true);
		// The boss keeps his post; at the player's first shot he runs for the exit, the end of his route
		if (layout.boss != null)
		{
			GameObject route = Kit.Obj("BossRoute");
			GameObject post = Kit.Obj("Post", route);
			post.transform.position = Pos(layout.boss[0]);
			Kit.Add<AnimationType>(post, a => { a.animType = AnimationType.Type.IDLE; a.stayTime = 1000; });
			GameObject exit = Kit.Obj("BossExit", route);
			exit.transform.position = Pos(layout.boss[1]);
			Kit.Add<AnimationType>(exit, a => a.animType = AnimationType.Type.IDLE);
			Kit.Add<BoxCollider>(exit, c => { c.isTrigger = true; c.size = new Vector3(2, 4, 2); });
			Kit.Add<ExitBehavior>(exit);
			GameObject cover = Kit.Obj("Cover", route);
			cover.transform.position = Pos(layout.boss[1]) * 2 - Pos(layout.boss[0]);
			Kit.Add<HidePoint>(cover);
			GameObject boss = Person("Boss", layout.boss[0], false, false);
			Kit.Add<NavMeshAgent>(boss);
			Kit.Add<BossBehaviour>(boss, b => { b.TargetGO = route; b.loop = false; });
		}
		if (layout.tutorialEnemy != null)
		{
			GameObject marker = Kit.Obj("TutorialEnemy", null, "TutorialEnemy");
			marker.transform.position = Pos(layout.tutorialEnemy);
			Kit.Add<BoxCollider>(marker, c => c.size = new Vector3(2, 13, 0.5f));
		}
	}
}
