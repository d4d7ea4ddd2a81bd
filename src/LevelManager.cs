using UnityEngine;

/// <summary>
/// Enemy roster of one wave level, by unit type id (LMC.SOLDIER .. LMC.TANK): how many of each
/// are still to come, the next id to spawn (404 once none is left, LMC.SQUAD for a squad of
/// soldiers) and each type's stats. SADLevelManager builds it from a LevelData asset,
/// AsLevelManager from a level number by LMC's tier constants.
/// </summary>
public class LevelManager
{
	// Per type id: move speed, stop distance, fire damage, fire rate (s), recycle delay (s).
	private static readonly float[,] unitStats = {
		{ 4f, 20f, 2f, 2f, 3f },	// soldier
		{ 4f, 30f, 5f, 4f, 3f },	// rocket commando
		{ 8f, 25f, 3f, 1f, 4f },	// HUMV
		{ 30f, 40f, 4f, 1.5f, 4f },	// copter (degrees a second around the player)
		{ 3f, 35f, 10f, 5f, 5f }	// tank
	};
	private static readonly float[] unitHealth = {
		LMC.BASE_HEALTH_ENEMY_T1, LMC.BASE_HEALTH_ENEMY_T1 * 2, LMC.BASE_HEALTH_ENEMY_T2, LMC.BASE_HEALTH_ENEMY_T3, LMC.BASE_HEALTH_ENEMY_T4
	};

	protected int[] levelCount = new int[5];
	protected int[] remaining = new int[5];
	protected int total;
	protected int squadSize = LMC.SQUAD_BASE_SIZE_T1;

	public LevelManager(LevelData data)
	{
		for (int i = 0; i < levelCount.Length && i < data.enemyCount.Length; i++)
			levelCount[i] = data.enemyCount[i];
		setRoster();
	}

	/// <summary>
	/// Tier 1 (soldiers) from the first level, each later tier from its base level on; every
	/// ENEMY_UNIT_ROTATION levels add one unit of each tier present, and squads grow every
	/// ENEMY_SQUAD_CYCLE levels.
	/// </summary>
	public LevelManager(int level)
	{
		int growth = level / LMC.ENEMY_UNIT_ROTATION;
		levelCount[LMC.SOLDIER] = LMC.BASE_ENEMY_UNITS_T1 + growth;
		levelCount[LMC.HUMV] = level > LMC.BASE_LEVEL_ENEMY_T2 ? LMC.BASE_ENEMY_UNITS_T2 + growth : 0;
		levelCount[LMC.COPTER] = level > LMC.BASE_LEVEL_ENEMY_T3 ? LMC.BASE_ENEMY_UNITS_T3 + growth : 0;
		levelCount[LMC.TANK] = level > LMC.BASE_LEVEL_ENEMY_T4 ? LMC.BASE_ENEMY_UNITS_T4 + growth : 0;
		squadSize = LMC.SQUAD_BASE_SIZE_T1 + level / LMC.ENEMY_SQUAD_CYCLE;
		setRoster();
	}

	private void setRoster()
	{
		total = 0;
		for (int i = 0; i < levelCount.Length; i++)
		{
			remaining[i] = levelCount[i];
			total += levelCount[i];
		}
	}

	public int getTotalEnemies()
	{
		return total;
	}

	public int getCurrentLevelTotalEnemies()
	{
		return total;
	}

	/// <summary>
	/// A random unit among those still to come, weighted by how many of each are left; about one
	/// draw in ENEMY_COMPLETE_CYCLE / ENEMY_SQUAD_CYCLE is a squad while enough soldiers are left.
	/// </summary>
	public int generateEnemySpawnId()
	{
		int left = 0;
		for (int i = 0; i < remaining.Length; i++)
			left += remaining[i];
		if (left == 0)
			return 404;
		if (remaining[LMC.SOLDIER] >= squadSize && squadSize > 1 && Random.Range(0, LMC.ENEMY_COMPLETE_CYCLE) < LMC.ENEMY_SQUAD_CYCLE)
			return LMC.SQUAD;
		int pick = Random.Range(0, left);
		for (int i = 0; i < remaining.Length; i++)
		{
			if (pick < remaining[i])
			{
				remaining[i]--;
				return i;
			}
			pick -= remaining[i];
		}
		return 404;
	}

	public int generateSADEnemyId()
	{
		return generateEnemySpawnId();
	}

	/// <summary>
	/// Point A to B keeps sending units until enough are killed: once the roster is spent it is
	/// dealt again.
	/// </summary>
	public int generatePABEnemyId()
	{
		int id = generateEnemySpawnId();
		if (id == 404 && total > 0)
		{
			setRoster();
			id = generateEnemySpawnId();
		}
		return id == LMC.SQUAD ? generatePABEnemyId() : id;
	}

	/// <summary>
	/// The soldiers of one squad, taken from those still to come.
	/// </summary>
	public int[] getEnemySquad()
	{
		int size = Mathf.Min(squadSize, remaining[LMC.SOLDIER]);
		remaining[LMC.SOLDIER] -= size;
		int[] squad = new int[size];
		for (int i = 0; i < size; i++)
			squad[i] = LMC.SOLDIER;
		return squad;
	}

	public EnemyDO getEnemyData(int type)
	{
		EnemyDO data = new EnemyDO();
		data.health = unitHealth[type];
		data.moveSpeed = unitStats[type, 0];
		data.stopDistance = unitStats[type, 1];
		data.fireDamage = unitStats[type, 2];
		data.fireRate = unitStats[type, 3];
		data.recycleDelay = unitStats[type, 4];
		return data;
	}
}
