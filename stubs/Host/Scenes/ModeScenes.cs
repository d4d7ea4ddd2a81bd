// Stands in for the scenes of the game's other mission types: the wave levels (Stand and Deliver, Point A to B),
// survival, the car and helicopter chases, the drone, the marked target and the firing range. Each starts from the
// sniper, HUD and result screen of a plain mission scene (with its placed people taken away, its briefing titled with
// the scene's own level) and adds what its type's scripts look up; src/Data/ModeLevels.json says which level is of
// which type and holds their values.
using System.Collections.Generic;
using Sniper3D.LevelWindow;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Aeroplane;
using UnityStandardAssets.Vehicles.Car;

public static partial class Scenes
{
	public class ModeLevel
	{
		public string type;
		public int episode;
		public int index;
	}

	public class ModeTable
	{
		public int sniperLevel;
		public Dictionary<string, ModeLevel> levels;
		public EnemyDO enemy, target;
		public float[][] wavePoints, waveExits, survivalPoints, survivalTargets, gunmen, hoops, droneEnemies, waypoints, dummies;
		public float[] heliOrigin, routeEnd, ambush, chaseStart, thief, thiefCar, thiefEscape, modeSwitch, shootSpot, hidePoint, exit, hostage, guard;
		public float carSpeed, thiefCarSpeed, stayTime, bossDelay;
	}

	[Scene("Level20")] [Scene("Level21")] [Scene("Level22")] [Scene("Level23")] [Scene("Level24")] [Scene("Level25")]
	[Scene("SurvivalLevel")] [Scene("TrainingLevel0")]
	static void ModeLevelScene(string name)
	{
		ModeTable t = Kit.Data(new ModeTable(), "ModeLevels");
		ModeLevel lv = t.levels[name];
		Level("Level" + t.sniperLevel);
		Briefing("MissionTitle").text = Title(name);
		Sniper3DEnemyHandler handler = Object.FindObjectOfType<Sniper3DEnemyHandler>();
		List<GameObject> placed = new List<GameObject>();
		foreach (Transform child in handler.transform)
			placed.Add(child.gameObject);
		foreach (GameObject go in placed)
			Object.DestroyImmediate(go);
		handler.enemyData = t.enemy;
		PlayerScript player = Object.FindObjectOfType<PlayerScript>();
		GameObject enemies = handler.gameObject;
		switch (lv.type)
		{
		case "Wave": WaveScene(t, LevelDataLoader.Instance.getLevelData(lv.episode, lv.index), player); break;
		case "Training": TrainingScene(t, LevelDataLoader.Instance.getLevelData(lv.episode, lv.index), player); break;
		case "Survival": SurvivalScene(t); break;
		case "Chase": ChaseScene(t, player, enemies); break;
		case "HeliChase": HeliChaseScene(t, player, enemies); break;
		case "Drone": DroneScene(t, player, enemies); break;
		case "Target": handler.enemyData = t.target; TargetScene(t, enemies); break;
		}
	}

	static Text Briefing(string name)
	{
		return Object.FindObjectOfType<MouseLook>().beginScreen.transform.Find(name).GetComponent<Text>();
	}

	// The scene's level in the episode data: LevelN is the (N+1)-th level of its type, SurvivalLevel the first.
	static string Title(string name)
	{
		Sniper3DLevelWindow.LevelType type = name == "SurvivalLevel" ? Sniper3DLevelWindow.LevelType.Survival
			: name.StartsWith("Training") ? Sniper3DLevelWindow.LevelType.TrainingLevel : Sniper3DLevelWindow.LevelType.Level;
		int n = type == Sniper3DLevelWindow.LevelType.Survival ? 0 : int.Parse(name.Substring(type.ToString().Length));
		foreach (Sniper3DLevelInfo episode in Object.FindObjectOfType<Sniper3dEpisodeInfo>()._EpisodeData)
		{
			if (episode.LevelType != type) continue;
			if (n < episode._LevelData.Length) return episode._LevelData[n].Title;
			n -= episode._LevelData.Length;
		}
		return null;
	}

	// What the briefing's Begin button does besides beginning: the scene's own listeners on it.
	static void OnBegin(UnityEngine.Events.UnityAction action)
	{
		Briefing("Begin").GetComponent<Button>().onClick.AddListener(action);
	}

	static Vector3 At(float[] p)
	{
		return new Vector3(p[0], p[1], p[2]);
	}

	static GameObject Point(string name, GameObject parent, float[] at)
	{
		GameObject go = Kit.Obj(name, parent);
		go.transform.position = At(at);
		return go;
	}

	static T Trigger<T>(string name, float[] at, Vector3 size, GameObject parent = null, bool active = true) where T : Component
	{
		GameObject go = Kit.Obj(name, parent, null, active);
		go.transform.position = At(at);
		Kit.Add<BoxCollider>(go, c => { c.size = size; c.isTrigger = true; });
		return Kit.Add<T>(go);
	}

	// A person's body as a shot meets it: body and head boxes, the model with its animator, the hit dummy, the health bar.
	static GameObject Body(GameObject go, out GameObject head, out Animator animator, out GameObject healthBar)
	{
		Kit.Add<BoxCollider>(go, c => { c.center = new Vector3(0, 0.9f, 0); c.size = new Vector3(1, 1.8f, 1); });
		Kit.Add<Rigidbody>(go, r => { r.isKinematic = true; r.useGravity = false; });
		head = Kit.Obj("head", go);
		head.transform.localPosition = new Vector3(0, 2.05f, 0);
		Kit.Add<BoxCollider>(head, c => c.size = new Vector3(0.6f, 0.5f, 0.6f));
		GameObject model = Kit.Obj("Model", go);
		animator = Kit.Add<Animator>(model);
		Kit.Add<DummyScript>(Kit.Obj("Dummy", go));
		healthBar = Kit.Obj("HealthBar", Kit.Obj("HealthBarRoot", go));
		return model;
	}

	// The arrow that points the sniper to an enemy, at its head
	static void Arrow(GameObject enemy)
	{
		Kit.Obj("PointerTargetTag", enemy).transform.localPosition = new Vector3(0, EyeHeight, 0);
		Kit.Add<EnemyIndicator>(enemy, i => { i.Indicator = new Texture2D(32, 32) { name = "EnemyArrow" }; i.IndicatorDimension = new Vector2(32, 32); });
	}

	// A person with an EnemySoldierScript and a PrisonerBehaviour (off unless `behaviour`): shoots at the player in
	// ShootMode, else the behaviour only marks it as a scripted enemy.
	static EnemySoldierScript Gunman(string name, GameObject parent, float[] at, bool shoots, bool behaviour, bool prefab = false, bool walks = true)
	{
		GameObject go = prefab ? Kit.Prefab(name) : Kit.Obj(name, parent);
		go.tag = "enemy";
		if (at != null)
			go.transform.position = At(at);
		if (walks)
			Kit.Add<NavMeshAgent>(go, a => a.speed = 2);
		GameObject model = Body(go, out GameObject head, out Animator animator, out GameObject healthBar);
		ModelAnimatorScript anim = Kit.Add<ModelAnimatorScript>(go, m => m.animator = animator);
		EnemySoldierScript soldier = Kit.Add<EnemySoldierScript>(go, e => {
			e.isSoldier = true;
			e.animScript = anim;
			e.HeadArea = head;
			e.OriginalModel = model;
			e.healthBar = healthBar;
			e.fireSound = Kit.Add<AudioSource>(Kit.Obj("FireSound", go));
			e.stepsSound = Kit.Add<AudioSource>(Kit.Obj("StepsSound", go));
			e.deathSound = Kit.Add<AudioSource>(Kit.Obj("DeathSound", go));
			e.randomSoldierSounds = new AudioSource[] { Kit.Add<AudioSource>(Kit.Obj("Shout", go)) };
			e.gunObject = Kit.Obj("Gun", model);
		});
		Kit.Add<bloodSpillScript>(go, b => b.bloodPool = Kit.Obj("BloodPool", go, null, false));
		Kit.Add<PrisonerBehaviour>(go, p => { p.ShootMode = shoots; p.animator = animator; p.enabled = behaviour; });
		return soldier;
	}

	// Spawn points of one level position: each parent's children (Stand and Deliver), or its Start/Exit children with
	// s0.. and e0.. (Point A to B).
	static LevelPositionData Positions(string name, float[][] starts, float[][] exits)
	{
		GameObject root = Kit.Obj(name);
		GameObject Parent(string kind)
		{
			GameObject parent = Kit.Obj(kind, root);
			if (exits == null)
			{
				for (int i = 0; i < starts.Length; i++)
					Point(kind + i, parent, starts[i]);
				return parent;
			}
			GameObject start = Kit.Obj("Start", parent), exit = Kit.Obj("Exit", parent);
			for (int i = 0; i < starts.Length; i++)
			{
				Point("s" + i, start, starts[i]);
				Point("e" + i, exit, exits[i]);
			}
			return parent;
		}
		return new LevelPositionData {
			SoldierSpawnPointParent = Parent("Soldiers"),
			TankSpawnPointParent = Parent("Tanks"),
			CopterSpawnPointParent = Parent("Copters")
		};
	}

	// The unit prefabs a level's roster doesn't use stay assets, out of the scene.
	static void OtherUnits(EnemySpawnManager s)
	{
		if (!s.simpleSoldierPrefab) s.simpleSoldierPrefab = Kit.Add<EnemySoldierScript>(Kit.Prefab("Soldier"));
		if (!s.humVPrefab) s.humVPrefab = Kit.Add<EnemyHUMVScript>(Kit.Prefab("HUMV"));
		s.commandoPrefab = Kit.Add<EnemyCommandoScript>(Kit.Prefab("Commando"));
		s.tankPrefab = Kit.Add<EnemyTankScript>(Kit.Prefab("Tank"));
		s.helicopterPrefab = Kit.Add<EnemyCopterScript>(Kit.Prefab("Helicopter"));
	}

	// The wave defence: a helicopter drops the player, then the spawner sends the level's roster.
	static void WaveScene(ModeTable t, LevelData data, PlayerScript player)
	{
		Transform startPos = Point("StartPosition", null, new float[] { 0, 0, 0 }).transform;
		GameObject humv = Kit.Prefab("HUMV");
		humv.tag = "enemy";
		Kit.Add<BoxCollider>(humv, c => { c.center = new Vector3(0, 1.5f, 0); c.size = new Vector3(3, 3, 5); });
		Kit.Add<Rigidbody>(humv, r => { r.isKinematic = true; r.useGravity = false; });
		Kit.Add<MeshRenderer>(Kit.Obj("Body", humv));
		EnemyHUMVScript humvScript = Kit.Add<EnemyHUMVScript>(humv, h => {
			h.isVehical = true;
			h.rotationSpeed = 2;
			h.particles = Kit.Add<ParticleEmitter>(Kit.Obj("Smoke", humv));
		});
		Arrow(humv);
		EnemySpawnManager spawner = Kit.Add<EnemySpawnManager>(Kit.Obj("SpawnManager", null, "SpawnManager"), s => {
			s.SADlevelPositionData = new LevelPositionData[] { Positions("SADPosition0", t.wavePoints, null) };
			s.PABlevelPositionData = new LevelPositionData[] { Positions("PABPosition0", t.wavePoints, t.waveExits) };
			s.simpleSoldierPrefab = Gunman("Soldier", null, null, false, false, true);
			Arrow(s.simpleSoldierPrefab.gameObject);
			s.humVPrefab = humvScript;
			s.levelCompleteOrBossShowDelay = 2;
			s.lvlData = data;
			s.player = player;
			OtherUnits(s);
		});
		GameObject level = Kit.Obj("Level");
		Kit.Add<LevelSwitchHandler>(level, l => {
			l.player = player;
			l.SADstartingPos = new Transform[] { startPos };
			l.PABstartingPos = new Transform[] { startPos };
			l.levelSpawnManager = spawner;
			l.lvlData = data;
		});
		GameObject heli = Kit.Obj("Heli");
		Kit.Add<MoveHeli>(heli, h => {
			h.player = player.gameObject;
			h.level = level;
			h.cam = Kit.Obj("HeliCam", heli);
			h.origin = Point("HeliOrigin", null, t.heliOrigin);
		});
	}

	// The firing range: dummies that slide left and right; a hit drops one, the last ends the level.
	static void TrainingScene(ModeTable t, LevelData data, PlayerScript player)
	{
		Transform startPos = Point("StartPosition", null, new float[] { 0, 0, 0 }).transform;
		EnemySpawnManager spawner = Kit.Add<EnemySpawnManager>(Kit.Obj("SpawnManager", null, "SpawnManager"), s => {
			s.SADlevelPositionData = new LevelPositionData[] { Positions("SADPosition0", new float[0][], null) };
			s.lvlData = data;
			s.player = player;
			OtherUnits(s);
		});
		Kit.Add<LevelSwitchHandler>(Kit.Obj("Level"), l => {
			l.player = player;
			l.SADstartingPos = new Transform[] { startPos };
			l.levelSpawnManager = spawner;
			l.lvlData = data;
		});
		for (int i = 0; i < t.dummies.Length; i++)
		{
			bool headOnly = i % 2 == 1;
			GameObject dummy = Point("Dummy" + (i + 1), null, t.dummies[i]);
			Kit.Add<BoxCollider>(dummy, c => { c.center = new Vector3(0, 1, 0); c.size = new Vector3(1, 2, 0.2f); });
			GameObject head = Kit.Obj("DummyHead", dummy, TagManager.DUMMY_TARGET_HEAD);
			head.transform.localPosition = new Vector3(0, 2.05f, 0);
			Kit.Add<BoxCollider>(head, c => c.size = new Vector3(0.5f, 0.5f, 0.2f));
			Kit.Add<FiringRangeDummy>(dummy, d => { d.IsHeadOnly = headOnly; d.IsMoving = true; d.Left = -3; d.Right = 3; d.Speed = 2; });
		}
	}

	// Survival: waves of soldiers from rotating spawn points toward the player's position. The soldier prefab carries
	// the level's enemy stats (its serialized EnemyDO, as set in the editor); the spawner sets health and speed.
	static void SurvivalScene(ModeTable t)
	{
		EnemySoldierScript soldier = Gunman("SurvivalSoldier", null, null, true, true, true);
		Arrow(soldier.gameObject);
		typeof(EnemyScript).GetField("myData", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(soldier, t.enemy);
		GameObject prefab = soldier.gameObject;
		Kit.Add<SurvivalSpawner>(Kit.Obj("SurvivalSpawner"), s => {
			s.EnemyPrefabs = new GameObject[] { prefab };
			s.SpawnPoints = new Transform[t.survivalPoints.Length];
			for (int i = 0; i < t.survivalPoints.Length; i++)
				s.SpawnPoints[i] = Point("SpawnPoint" + i, null, t.survivalPoints[i]).transform;
			s.Targets = new Transform[t.survivalTargets.Length];
			for (int i = 0; i < t.survivalTargets.Length; i++)
				s.Targets[i] = Point("Target" + i, null, t.survivalTargets[i]).transform;
		});
	}

	// The chase: from Begin the player rides a car that an ambush stops; its gunmen wake one a second and shoot, and
	// the car drives on once they are dead. Further on the car stops again while a thief runs to his car, boards it and
	// drives off; the player's car gives chase.
	static void ChaseScene(ModeTable t, PlayerScript player, GameObject enemies)
	{
		GameObject car = Kit.Obj("PlayerCar", null, "Vehicle");
		Kit.Add<BoxCollider>(car, c => { c.center = new Vector3(0, 0.5f, 0); c.size = new Vector3(2, 1, 4); });
		Kit.Add<Rigidbody>(car, r => { r.isKinematic = true; r.useGravity = false; });
		Kit.Add<CarController>(car, c => c.MaxSpeed = t.carSpeed);
		CarAIControl driver = Kit.Add<CarAIControl>(car, a => a.isCarOn = true);
		Transform routeEnd = Point("RouteEnd", null, t.routeEnd).transform;
		OnBegin(() => driver.SetTarget(routeEnd));
		player.transform.SetParent(car.transform, false);
		PrisonerBehaviour[] gunmen = new PrisonerBehaviour[t.gunmen.Length];
		for (int i = 0; i < gunmen.Length; i++)
		{
			EnemySoldierScript gunman = Gunman("Gunman" + (i + 1), enemies, t.gunmen[i], true, false);
			Arrow(gunman.gameObject);
			gunman.isSoldier = false;
			gunmen[i] = gunman.GetComponent<PrisonerBehaviour>();
		}
		EnemyEncounterScript ambush = Trigger<EnemyEncounterScript>("Ambush", t.ambush, new Vector3(10, 4, 1));
		ambush.EnemiesToBeActivated = gunmen;
		ambush.speedOfEncounter = 0;

		GameObject thiefCar = Point("ThiefCar", enemies, t.thiefCar);
		Kit.Add<CarController>(thiefCar, c => c.MaxSpeed = t.thiefCarSpeed);
		CarAIControl thiefDriver = Kit.Add<CarAIControl>(thiefCar, a => a.SetTarget(Point("ThiefEscape", null, t.thiefEscape).transform));
		EnemySoldierScript seated = Gunman("SeatedThief", thiefCar, t.thiefCar, false, false, false, false);
		seated.isSoldier = false;
		Arrow(seated.gameObject);
		seated.gameObject.SetActive(false);
		GameObject loader = Trigger<TheifLoaderOnCar>("ThiefLoader", t.thiefCar, new Vector3(10, 4, 10)).gameObject;
		EnemySoldierScript runner = Gunman("Thief", null, t.thief, false, false);
		runner.gameObject.tag = "SudoEnemy";
		runner.GetComponent<PrisonerBehaviour>().enemyTarget = loader;
		runner.GetComponent<PrisonerBehaviour>().escapePoint = loader.transform;
		TheifCarChaseStart chase = Trigger<TheifCarChaseStart>("ChaseStart", t.chaseStart, new Vector3(10, 4, 1));
		chase.EnemiesToBeActivated = new PrisonerBehaviour[] { runner.GetComponent<PrisonerBehaviour>() };
		TheifLoaderOnCar load = loader.GetComponent<TheifLoaderOnCar>();
		load.EnemiesToload = new GameObject[] { seated.gameObject };
		load.TheifCar = thiefDriver;
		load.policeCar = chase;
	}

	// The helicopter chase: from Begin the player's helicopter flies its route until an ambush holds it; its gunmen wake
	// one a second and shoot, and it flies on once they are dead. Further on it holds again while the thief runs to his
	// helicopter and strikes its owner; it takes off with him and the player's helicopter gives chase.
	static void HeliChaseScene(ModeTable t, PlayerScript player, GameObject enemies)
	{
		GameObject heli = Kit.Obj("PlayerHeli", null, "Vehicle");
		Kit.Add<BoxCollider>(heli, c => { c.center = new Vector3(0, 0.5f, 0); c.size = new Vector3(2, 1, 4); });
		Kit.Add<Rigidbody>(heli, r => { r.isKinematic = true; r.useGravity = false; });
		AeroplaneAiControl pilot = Kit.Add<AeroplaneAiControl>(heli);
		Transform routeEnd = Point("RouteEnd", null, t.routeEnd).transform;
		OnBegin(() => pilot.SetTarget(routeEnd));
		player.transform.SetParent(heli.transform, false);
		PrisonerBehaviour[] gunmen = new PrisonerBehaviour[t.gunmen.Length];
		for (int i = 0; i < gunmen.Length; i++)
		{
			gunmen[i] = Gunman("Gunman" + (i + 1), enemies, t.gunmen[i], true, false).GetComponent<PrisonerBehaviour>();
			Arrow(gunmen[i].gameObject);
		}
		Trigger<HeliToEnemyEncounter>("Ambush", t.ambush, new Vector3(10, 4, 1)).EnemiesToBeActivated = gunmen;

		GameObject thiefHeli = Point("ThiefHeli", enemies, t.thiefCar);
		AeroplaneAiControl thiefPilot = Kit.Add<AeroplaneAiControl>(thiefHeli, a => { a.StopHeli = true; a.SetTarget(Point("ThiefEscape", null, t.thiefEscape).transform); });
		EnemySoldierScript seated = Gunman("SeatedThief", thiefHeli, t.thiefCar, false, false, false, false);
		seated.isSoldier = false;
		Arrow(seated.gameObject);
		seated.gameObject.SetActive(false);
		HeliFlyModule boarding = Trigger<HeliFlyModule>("ThiefBoarding", t.thiefCar, new Vector3(10, 4, 10));
		boarding.TheifCar = thiefPilot;
		boarding.PoliceCar = pilot;
		boarding.EnemiesToActivate = new GameObject[] { seated.gameObject };
		boarding.HeliOwner = Point("HeliOwner", null, t.thiefCar);
		Kit.Add<ModelAnimatorScript>(boarding.HeliOwner, m => m.animator = Kit.Add<Animator>(Kit.Obj("Model", boarding.HeliOwner)));
		PrisonerBehaviour thief = Gunman("Thief", null, t.thief, false, false).GetComponent<PrisonerBehaviour>();
		thief.escapePoint = boarding.transform;
		Trigger<HeliToEnemyEncounter>("ChaseStart", t.chaseStart, new Vector3(10, 4, 1)).EnemiesToBeActivated = new PrisonerBehaviour[] { thief };
	}

	// The drone: the player flies the board through the hoops to the mode switch, which takes it to the shooting spot
	// and wakes the enemies.
	static void DroneScene(ModeTable t, PlayerScript player, GameObject enemies)
	{
		GameObject drone = player.gameObject;
		Kit.Add<Rigidbody>(drone, r => r.useGravity = false);
		BoxCollider hoverCollider = Kit.Add<BoxCollider>(drone);
		Kit.Add<DroneMovementScript>(drone);
		Trigger<MovementTutorialTriggersHandler>("MovementTutorial", t.hoops[0], new Vector3(6, 6, 1)).id = 1;
		SwitchMode modeSwitch = Trigger<SwitchMode>("ModeSwitch", t.modeSwitch, new Vector3(6, 6, 2), null, false);
		modeSwitch.gameObject.tag = "ModeSwitch";
		GameObject next = modeSwitch.gameObject;
		for (int i = t.hoops.Length - 1; i >= 0; i--)
		{
			HoopScript hoop = Trigger<HoopScript>("Hoop" + (i + 1), t.hoops[i], new Vector3(6, 6, 1), null, i == 0);
			hoop.nextPoint = next;
			next = hoop.gameObject;
		}
		GameObject hoverCamera = Kit.Obj("HoverCamera", drone);
		Kit.Add<Camera>(hoverCamera);
		Kit.Add<CameraFade>(hoverCamera);
		GameObject shootSpot = Point("ShootSpot", null, t.shootSpot);
		modeSwitch.mode = SwitchMode.ModeTypes.SHOOT;
		modeSwitch.targetPosition = shootSpot;
		modeSwitch.targetCameraPos = Kit.Obj("ShootCameraPosition", shootSpot);
		modeSwitch.HoverModeCollider = hoverCollider;
		modeSwitch.ShootModeCollider = Kit.Add<BoxCollider>(Kit.Obj("ShootModeCollider", drone));
		modeSwitch.HoverModeCamera = hoverCamera;
		modeSwitch.ShootModeCamera = Object.FindObjectOfType<MouseLook>().gameObject;
		modeSwitch.ShootModeItems = new GameObject[0];
		modeSwitch.HoverModeItems = new GameObject[0];
		for (int i = 0; i < t.droneEnemies.Length; i++)
			Arrow(Gunman("DroneEnemy" + (i + 1), enemies, t.droneEnemies[i], true, false).gameObject);
	}

	// The marked target: the boss walks its route to the exit, panics and hides when the player fires; a guard kills
	// the hostage 3 s after a shot that leaves the boss alive.
	static void TargetScene(ModeTable t, GameObject enemies)
	{
		GameObject route = Kit.Obj("BossRoute");
		for (int i = 0; i < t.waypoints.Length; i++)
			Kit.Add<AnimationType>(Point("Waypoint" + (i + 1), route, t.waypoints[i]), a => { a.animType = AnimationType.Type.IDLE; a.stayTime = t.stayTime; });
		Kit.Add<AnimationType>(Point("Escape", route, t.exit), a => a.animType = AnimationType.Type.IDLE);
		Kit.Add<HidePoint>(Point("HidePoint", route, t.hidePoint), h => { h.animType = HidePoint.Type.DUCK; h.stayTime = t.stayTime; });
		Trigger<ExitBehavior>("Exit", t.exit, new Vector3(2, 4, 2))._ExitType = ExitBehavior.ExitType.Disable;

		EnemySoldierScript boss = Gunman("Boss", enemies, t.waypoints[0], false, false);
		boss.gameObject.SetActive(false);
		boss.GetComponent<PrisonerBehaviour>().IsBoss = true;
		Arrow(boss.gameObject);
		Kit.Add<BossBehaviour>(boss.gameObject, b => b.TargetGO = route);
		Kit.Add<EnableBoss>(Kit.Obj("BossSpawner"), e => { e.Boss = boss.gameObject; e.SpawnAfterTime = t.bossDelay; });

		EnemySoldierScript hostage = Gunman("Hostage", enemies, t.hostage, false, false);
		hostage.isCivilian = true;
		hostage.MAX_HEALTH = t.enemy.health;
		GameObject guard = Point("Guard", null, t.guard);
		Kit.Add<Animator>(Kit.Obj("Model", guard));
		Kit.Add<ForceKillCivilian>(guard, f => { f.Civilian = hostage; f.boss = boss; });
	}
}
