using UnityEngine;

/// <summary>
/// Root of a level's placed enemies. It counts the enemies under it (civilians aside) and those of the level data, starts the
/// level's kill counter from that number and gives each of them the level's enemy stats.
/// </summary>
public class Sniper3DEnemyHandler : MonoBehaviour
{
	public int totalEnemies;
	public EnemyDO enemyData = new EnemyDO();

	void Awake()
	{
		totalEnemies = 0;
		foreach (EnemyScript enemy in GetComponentsInChildren<EnemyScript>(true))
		{
			if (!enemy.isCivilian)
			{
				totalEnemies++;
			}
		}
		// A level with level data also has the enemies its spawner sends.
		if (LMC.currentLevelData != null)
			totalEnemies += Methods.calculateSum(LMC.currentLevelData.enemyCount);
		LMC.g_enemyUnitsRemaining = totalEnemies;
	}

	void Start()
	{
		foreach (EnemyScript enemy in GetComponentsInChildren<EnemyScript>(true))
		{
			if (!enemy.isCivilian)
			{
				enemy.onSpawn(enemyData, null);
			}
		}
	}
}
