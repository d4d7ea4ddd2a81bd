/*
 * Spawns enemies for a level in one of two mission modes, StandAndDeliver (SAD) or PointAtoB
 * (PAB), using level state shared through the static LMC fields. Awake picks the level data,
 * builds the level manager, sets the remaining-unit count and a fixed spawn interval, and collects
 * spawn points for the chosen mode. startSpawning must be called after Awake to launch the
 * coroutine for that mode. On each tick the coroutine asks the level manager for an enemy id, and
 * spawnEnemy routes the id to the spawner for the mode, which places the enemy at the next spawn
 * point taken in turn from a list per enemy kind. Kill and dummy-hit events end play once no units
 * remain, and escape events end play when the escape count reaches the level's limit.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EnemySpawnManager : MonoBehaviour {

    #region Level Data
    /// <summary>
    /// Indexed by the level's SADLevelPosition in SADSavePoint. Each entry gives parent objects
    /// whose direct children become the spawn points.
    /// </summary>
    public LevelPositionData[] SADlevelPositionData;
    /// <summary>
    /// Indexed by PABLevelPosition in PABSavePoint. Each entry's parents must hold children named
    /// Start and Exit.
    /// </summary>
    public LevelPositionData[] PABlevelPositionData;
    #endregion
    /// <summary>
    /// Seconds to wait before OnLevelCompleted is raised. It is used both by the Invoke in
    /// enemyKilled and at the end of the spawn coroutines.
    /// </summary>
    public float levelCompleteOrBossShowDelay;

    #region Enemy Prefabs
    public EnemySoldierScript simpleSoldierPrefab;
    public EnemyCommandoScript commandoPrefab;
    public EnemyHUMVScript humVPrefab;
    public EnemyTankScript tankPrefab;
    public EnemyCopterScript helicopterPrefab;
    public GameObject LevelCompleteFailPrefab;
    #endregion

    /// <summary>
    /// Holds the same object as sadLvlManager, since both are assigned from one constructor call in
    /// Awake.
    /// </summary>
    private LevelManager levelManagerScript;

    #region Spawn Points
    private List<GameObject> soldierStartSpawnPointList;
    private List<GameObject> tankStartSpawnPointList;
    private List<GameObject> copterStartSpawnPointList;
    private List<GameObject> soldierExitSpawnPointList;
    private List<GameObject> tankExitSpawnPointList;
    private List<GameObject> copterExitSpawnPointList;
    #endregion

    #region PublicVariables
    /// <summary>
    /// Raised with no arguments when the level is complete. Every raise first checks that there is
    /// a subscriber.
    /// </summary>
    public static event Action OnLevelCompleted;
    #endregion

    #region ScriptReferences
    public LevelData lvlData;
    public HudScript hud;
    private SADLevelManager sadLvlManager;
    #endregion

    #region Variables
    /// <summary>
    /// Cursors into the six spawn point lists: soldier, tank and copter starts, then soldier, tank
    /// and copter exits. Each getter resets its cursor to 0 when the cursor reaches the list count,
    /// then reads.
    /// </summary>
    private int spc = 0, tpc = 0, cpc = 0, espc = 0, etpc = 0, ecpc = 0;
    /// <summary>
    /// Initial wait in seconds used only by spawnRoutine; the mode coroutines wait for the level's
    /// startDelay instead.
    /// </summary>
    private float mStartSpawnDelay = 3f;
    public PlayerScript player;
    /// <summary>
    /// Replaced in Awake by levelTime divided by total enemies, which spreads spawns over the level
    /// time; for example, 120 seconds and 40 enemies gives one spawn every 3 seconds.
    /// </summary>
    private float spawnTimer = 1f;
    #endregion

    /// <summary>
    /// These subscriptions are paired with the removals in OnDisable, so a disabled manager stops
    /// reacting to these static events.
    /// </summary>
    void OnEnable() {
        EnemyScript.OnEnemyExit += enemyExitPAB;
        EnemyScript.OnEnemyKilled += enemyKilled;
        FiringRangeDummy.OnDummyHit += onDummyHit;
    }

    void OnDisable() {
        EnemyScript.OnEnemyExit -= enemyExitPAB;
        EnemyScript.OnEnemyKilled -= enemyKilled;
        FiringRangeDummy.OnDummyHit -= onDummyHit;
    }

    /// <summary>
    /// Counts an escape even when the player is already dead, but then returns before the limit
    /// check and the HUD refresh. Reaching PABEscapeCount deals 999999 damage to the player and
    /// sets gameplayOver, so any later escape is ignored.
    /// </summary>
    private void enemyExitPAB() {
        if(!LMC.gameplayOver) {
            LMC.g_enemiesEscaped++;
            if(player.isPlayerDead()) {
                return;
            }
            if(LMC.g_enemiesEscaped >= LMC.currentLevelData.PABEscapeCount) {
                player.setDamage(999999);
                LMC.gameplayOver = true;
            }
            hud.updateHUD();
        }
    }

    private void enemyKilled() {
        int count = getLevelManager().getTotalEnemies() - LMC.g_enemyUnitsRemaining;
        // Runs only the first time no units remain, because gameplayOver is then set. The
        // completion call is delayed by levelCompleteOrBossShowDelay. Stopping SADSpawnRoutine by
        // name keeps that coroutine from raising OnLevelCompleted once more after its loop ends.
        if(!LMC.gameplayOver && LMC.g_enemyUnitsRemaining <= 0) {
            Invoke("showLevelComplete", levelCompleteOrBossShowDelay);
            StopCoroutine("SADSpawnRoutine");
            LMC.gameplayOver = true;
        }
    }

    /// <summary>
    /// A hit on a firing range dummy counts as a kill, so the same completion check runs.
    /// </summary>
    private void onDummyHit() {
        enemyKilled();
    }

    #region SetupFunctions
    /*
     * Setup the level for either m_and_d or pointAtoB
     */

    void Awake() {
        // In test mode the lvlData assigned in the inspector replaces the shared current level
        // data, and all later setup reads it.
        if(LMC.isTestMode) {
            LMC.currentLevelData = lvlData;
        }
        levelManagerScript = sadLvlManager = new SADLevelManager(LMC.currentLevelData);
        LMC.g_enemyUnitsRemaining = sadLvlManager.getTotalEnemies();
        spawnTimer = LMC.currentLevelData.levelTime / sadLvlManager.getTotalEnemies();
        createPools();
        // Spawn points are collected once here, using the level position index for the current
        // mission type.
        switch(LMC.currentLevelData.missionType) {
            case LevelData.MissionType.StandAndDeliver:
                saveSpawnPoints(LMC.currentLevelData.SADLevelPosition);
                break;
            case LevelData.MissionType.PointAtoB:
                saveSpawnPoints(LMC.currentLevelData.PABLevelPosition);
            break;
        }
    }


    private void createPools() {
    }

    /// <summary>
    /// Coroutines are started by name, which lets enemyKilled stop the SAD coroutine by the same
    /// name.
    /// </summary>
    public void startSpawning() {
        switch(LMC.currentLevelData.missionType) {
            case LevelData.MissionType.StandAndDeliver:
                StartCoroutine("SADSpawnRoutine");
                break;
            case LevelData.MissionType.PointAtoB:
                StartCoroutine("PointAtoBpawnRoutine");
            break;
        }
    }
    #endregion SetupFunctions

    #region CoroutineFunctions
    /*
     * Spawn in the enemies at a random interval
     */

    private IEnumerator spawnRoutine() {
        // Each spawn is followed by a new random interval. The random value between
        // ENEMY_INTERVAL_MIN and ENEMY_INTERVAL_MAX is divided by 100 to give seconds, so 250
        // gives 2.5 seconds.
        yield return new WaitForSeconds(mStartSpawnDelay);

        while(LMC.g_enemyUnitsRemaining > 0) {
            // While paused, no enemy spawns and the interval is kept. The wait still runs, and the
            // check repeats after it.
            if(!Methods.isPaused()) {
                spawnEnemy(levelManagerScript.generateEnemySpawnId());
                spawnTimer = Methods.getRandomNumber(LMC.ENEMY_INTERVAL_MIN, LMC.ENEMY_INTERVAL_MAX) / 100f;
            }
            yield return new WaitForSeconds(spawnTimer);
        }

        yield return new WaitForSeconds(levelCompleteOrBossShowDelay);
        if(OnLevelCompleted != null)
            OnLevelCompleted();
    }

    private void showLevelComplete() {
        if(OnLevelCompleted != null)
            OnLevelCompleted();
    }

    /*
     * Spawn in the enemies at the spawn interval in the SAD mode
     */

    private IEnumerator SADSpawnRoutine() {
        // After the level's startDelay, spawns one SAD id per spawnTimer interval until no enemy
        // units remain, then raises completion after the extra delay.
        yield return new WaitForSeconds(LMC.currentLevelData.startDelay);
        
        while(LMC.g_enemyUnitsRemaining > 0) {
            if(!Methods.isPaused()) {
                spawnEnemy(sadLvlManager.generateSADEnemyId());
            }
            yield return new WaitForSeconds(spawnTimer);
        }

        yield return new WaitForSeconds(levelCompleteOrBossShowDelay);
        if(OnLevelCompleted != null)
            OnLevelCompleted();
    }

    private IEnumerator PointAtoBpawnRoutine() {
        yield return new WaitForSeconds(LMC.currentLevelData.startDelay);

        // Never ends by itself. It spawns only when the game is not paused, play is not over, and
        // fewer than MAX_ENEMY_IN_SCENE units are present. Each spawn adds one to
        // totalEnemyUnitsInScene.
        while(true) {
            if(!Methods.isPaused() && !LMC.gameplayOver && LMC.totalEnemyUnitsInScene < LMC.MAX_ENEMY_IN_SCENE) {
                spawnEnemy(sadLvlManager.generatePABEnemyId());
                LMC.totalEnemyUnitsInScene++;
            }
            yield return new WaitForSeconds(spawnTimer);
        }
    }

    #endregion CoroutineFunctions

    #region SpawnEnemies
    /*
     * based on the game type, spawn the enemy
     */
    private void spawnEnemy(int pEnemyType) {
        // In SAD mode, a SQUAD id calls back into this method once for each squad member.
        switch(LMC.currentLevelData.missionType) {
            //Level spawn type
            case LevelData.MissionType.StandAndDeliver:
                spawnEnemySAD(pEnemyType);
                break;
            case LevelData.MissionType.PointAtoB:
                spawnEnemyPAB(pEnemyType);
            break;
        }
    }

    /*
     * Spawn an enemy for StandAndDeliver
     */
    private void spawnEnemySAD(int pEnemyType) {
        // An id of 404 spawns nothing and leaves every spawn point cursor unchanged.
        if(pEnemyType == 404) {
            return;
        }

        switch(pEnemyType) {
            case LMC.SOLDIER:
                // Only soldiers are parented to this manager and play a step sound. Each spawn
                // then passes the level manager's data for that enemy kind to the new enemy.
                EnemySoldierScript sEnemy = simpleSoldierPrefab.Spawn(getSoldierStartFixedSpawnPoint());
                sEnemy.transform.parent = transform;
                sEnemy.playStepSound();
                sEnemy.onSoldierSpawnSAD(sadLvlManager.getEnemyData(LMC.SOLDIER));
                break;
            case LMC.ROCKET:
                // Rocket commandos take soldier start points, and HUMVs take tank start points, so
                // they advance the same cursors.
                EnemyCommandoScript comEnemy = commandoPrefab.Spawn(getSoldierStartFixedSpawnPoint());
                comEnemy.onRocketSpawnSAD(sadLvlManager.getEnemyData(LMC.ROCKET));
                break;
            case LMC.HUMV:
                EnemyHUMVScript humVEnemy = humVPrefab.Spawn(getTankStartFixedSpawnPoint());
                humVEnemy.onHUMVSpawnSAD(sadLvlManager.getEnemyData(LMC.HUMV));
                break;
            case LMC.TANK:
                EnemyTankScript tankEnemy = tankPrefab.Spawn(getTankStartFixedSpawnPoint());
                tankEnemy.onTankSpawnSAD(sadLvlManager.getEnemyData(LMC.TANK));
                break;
            case LMC.COPTER:
                EnemyCopterScript coptEnemy = helicopterPrefab.Spawn(getCopterStartFixedSpawnPoint());
                coptEnemy.onCopterSpawnSAD(sadLvlManager.getEnemyData(LMC.COPTER));
                break;
            case LMC.SQUAD:
                // Spawns the squad members one after another in the same frame. It stops as soon
                // as Constants.totalSpawn exceeds the level's total enemy count.
                int[] pack = levelManagerScript.getEnemySquad();
                for(int i = 0; i < pack.Length; i++) {
                    if(Constants.totalSpawn > levelManagerScript.getCurrentLevelTotalEnemies())
                        return;
                    spawnEnemy(pack[i]);
                }
                break;
            default:
                break;
        }
    }

    /*
     * Spawn an enemy for PointAtoB
     */
    private void spawnEnemyPAB(int pEnemyType) {
        if(pEnemyType == 404) {
            return;
        }

        switch(pEnemyType) {
            case LMC.SOLDIER:
                EnemySoldierScript sEnemy = simpleSoldierPrefab.Spawn(getSoldierStartFixedSpawnPoint());
                sEnemy.transform.parent = transform;
                sEnemy.playStepSound();
                // In PAB each enemy also receives an exit transform. Start and exit cursors for a
                // kind always advance together, so start point si is paired with exit point ei.
                sEnemy.onSoldierSpawnPAB(sadLvlManager.getEnemyData(LMC.SOLDIER), getSoldierExitFixedSpawnPoint());
                break;
            case LMC.ROCKET:
                EnemyCommandoScript comEnemy = commandoPrefab.Spawn(getSoldierStartFixedSpawnPoint());
                comEnemy.onRocketSpawnPAB(sadLvlManager.getEnemyData(LMC.ROCKET), getSoldierExitFixedSpawnPoint());
                break;
            case LMC.HUMV:
                EnemyHUMVScript humVEnemy = humVPrefab.Spawn(getTankStartFixedSpawnPoint());
                humVEnemy.onHUMVSpawnPAB(sadLvlManager.getEnemyData(LMC.HUMV), getTankExitFixedSpawnPoint());
                break;
            case LMC.TANK:
                EnemyTankScript tankEnemy = tankPrefab.Spawn(getTankStartFixedSpawnPoint());
                tankEnemy.onTankSpawnPAB(sadLvlManager.getEnemyData(LMC.TANK), getTankExitFixedSpawnPoint());
                break;
            case LMC.COPTER:
                EnemyCopterScript coptEnemy = helicopterPrefab.Spawn(getCopterStartFixedSpawnPoint());
                coptEnemy.onCopterSpawnPAB(sadLvlManager.getEnemyData(LMC.COPTER), getCopterExitFixedSpawnPoint());
                break;
            case LMC.SQUAD:
                break;
            default:
                break;
        }
    }
    #endregion SpawnEnemies

    #region GetSpawnPoints
    /*
    * returns the next spawning location for a soldier
    */
    private Vector3 getSoldierStartFixedSpawnPoint() {
        // With three points the cursor yields 0, 1, 2, 0 and so on. With an empty list the index
        // throws ArgumentOutOfRangeException.
        if(spc == soldierStartSpawnPointList.Count) {
            spc = 0;
        }
        return soldierStartSpawnPointList[spc++].transform.position;
    }
    /*
    * returns the next spawning location for a tank
    */
    private Vector3 getTankStartFixedSpawnPoint() {
        if(tpc == tankStartSpawnPointList.Count) {
            tpc = 0;
        }
        return tankStartSpawnPointList[tpc++].transform.position;
    }
    /*
    * returns the next spawning location for a helicopter
    */
    private Vector3 getCopterStartFixedSpawnPoint() {
        if(cpc == copterStartSpawnPointList.Count) {
            cpc = 0;
        }
        return copterStartSpawnPointList[cpc++].transform.position;
    }

    /// <summary>
    /// Exit getters return the Transform, not a position, and wrap the same way as the start
    /// getters.
    /// </summary>
    private Transform getSoldierExitFixedSpawnPoint() {
        if(espc == soldierExitSpawnPointList.Count) {
            espc = 0;
        }
        return soldierExitSpawnPointList[espc++].transform;
    }

    private Transform getTankExitFixedSpawnPoint() {
        if(etpc == tankExitSpawnPointList.Count) {
            etpc = 0;
        }
        return tankExitSpawnPointList[etpc++].transform;
    }

    private Transform getCopterExitFixedSpawnPoint() {
        if(ecpc == copterExitSpawnPointList.Count) {
            ecpc = 0;
        }
        return copterExitSpawnPointList[ecpc++].transform;
    }

    private void saveSpawnPoints(int lvlPos) {
        switch(LMC.currentLevelData.missionType) {
            //Level spawn type
            case LevelData.MissionType.StandAndDeliver:
                SADSavePoint(lvlPos);
                break;
            case LevelData.MissionType.PointAtoB:
                PABSavePoint(lvlPos);
            break;
        }
    }

    private void SADSavePoint(int lvlPos) {
        //Setting Soldier Start spawn point
        soldierStartSpawnPointList = new List<GameObject>();
        // Each direct child of the parent becomes a spawn point, in hierarchy order.
        foreach(Transform spawnPoint in SADlevelPositionData[lvlPos].SoldierSpawnPointParent.transform) {
            soldierStartSpawnPointList.Add(spawnPoint.gameObject);
        }

        tankStartSpawnPointList = new List<GameObject>();
        foreach(Transform spawnPoint in SADlevelPositionData[lvlPos].TankSpawnPointParent.transform) {
            tankStartSpawnPointList.Add(spawnPoint.gameObject);
        }

        copterStartSpawnPointList = new List<GameObject>();
        foreach(Transform spawnPoint in SADlevelPositionData[lvlPos].CopterSpawnPointParent.transform) {
            copterStartSpawnPointList.Add(spawnPoint.gameObject);
        }
    }

    private void PABSavePoint(int lvlPos) {
        GameObject startPointParent = null , exitPointParent = null;
        //Setting Soldier Start spawn point
        soldierStartSpawnPointList = new List<GameObject>();
        soldierExitSpawnPointList = new List<GameObject>();

        // FindChild returns null when the Start or Exit child is missing, and reading .gameObject
        // on that null then throws.
        startPointParent = PABlevelPositionData[lvlPos].SoldierSpawnPointParent.transform.FindChild("Start").gameObject;
        exitPointParent = PABlevelPositionData[lvlPos].SoldierSpawnPointParent.transform.FindChild("Exit").gameObject;
        saveStartAndExitPoints(startPointParent, exitPointParent, soldierStartSpawnPointList, soldierExitSpawnPointList);

        tankStartSpawnPointList = new List<GameObject>();
        tankExitSpawnPointList = new List<GameObject>();

        startPointParent = PABlevelPositionData[lvlPos].TankSpawnPointParent.transform.FindChild("Start").gameObject;
        exitPointParent = PABlevelPositionData[lvlPos].TankSpawnPointParent.transform.FindChild("Exit").gameObject;
        saveStartAndExitPoints(startPointParent, exitPointParent, tankStartSpawnPointList, tankExitSpawnPointList);

        copterStartSpawnPointList = new List<GameObject>();
        copterExitSpawnPointList = new List<GameObject>();

        startPointParent = PABlevelPositionData[lvlPos].CopterSpawnPointParent.transform.FindChild("Start").gameObject;
        exitPointParent = PABlevelPositionData[lvlPos].CopterSpawnPointParent.transform.FindChild("Exit").gameObject;
        saveStartAndExitPoints(startPointParent, exitPointParent, copterStartSpawnPointList, copterExitSpawnPointList);
    }

    private void saveStartAndExitPoints(GameObject start, GameObject exit, List<GameObject> startList, List<GameObject> endList) {
        // The loop count comes from the number of Start children. For example, three Start
        // children need s0, s1 and s2 under Start and e0, e1 and e2 under Exit, so index i in both
        // lists refers to one start and exit pair.
        for(int i = 0; i < start.transform.childCount; i++) {
            startList.Add(start.transform.FindChild("s" + i).gameObject);   
            endList.Add(exit.transform.FindChild("e" + i).gameObject);
        }
    }

    #endregion GetSpawnPoints

    /// <summary>
    /// Returns the manager built in Awake; enemyKilled uses it to get the total enemy count.
    /// </summary>
    public SADLevelManager getLevelManager() {
        return sadLvlManager;
    }
}
