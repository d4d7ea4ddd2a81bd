using UnityEngine;

/// <summary>
/// Root of a level's placed enemies. It counts the enemies under it (civilians aside) and starts
/// the level's kill counter from that number.
/// </summary>
public class Sniper3DEnemyHandler : MonoBehaviour
{
	public int totalEnemies;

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
		LMC.g_enemyUnitsRemaining = totalEnemies;
	}
}
