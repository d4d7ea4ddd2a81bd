public class LMC
{
	public enum EnemyClass { Cop, Gangster, Zombie };
	
	/* Enemy Unit Type ID */
	public const int SOLDIER = 0;
	public const int ROCKET = 1;
	public const int HUMV = 2;
	public const int COPTER = 3;
	public const int TANK = 4;
	public const int SQUAD = -1; // Not a real unit
	public const int BOSS = 4; //Cruiser
	
	/* Air, Infantry, Vehicle */
	public enum EnemyType { Infantry, Vehicle, Air };
	public const int E1_CLASSIC_MG = 0;
	public const int E2_CLASSIC_ROCKET = 1;
	public const int E3_PLANE_MG = 2;
	public const int E4_PLANE_ROCKET = 3;
	public const int E5_DRONE = 4;
	public const int E6_BOMBER = 5;
	public const int E7_COPTER = 6;
	public const int E8_CRUISER = 7;

	public const int MAX_ENEMY_IN_SCENE = 12;

	// Declare Reusable/re-called Constant static - Friday Sep 20, 15
	/* Time and Number intervals Constants */
	public const float TIME_INTERVAL_CONSTANT = 0.01f;
	public const float LEVEL_TOTAL_TIME = 60.0f;
	public const int ENEMY_INTERVAL_MIN = 300;
	public const int ENEMY_INTERVAL_MAX = 550;
	public const float LEVEL_COMPLETION_DELAY = 0.5f;
	/* Base Constants for Computing Tier-1 */
	public const int BASE_ENEMY_UNITS_T1 = 26;
	public const float BASE_HEALTH_ENEMY_T1 = 10.0f;
	public const int SQUAD_BASE_SIZE_T1 = 5;
	/* Base Constants for Computing Tier-2 */
	public const int BASE_ENEMY_UNITS_T2 = 5; // 26 - 21
	public const float BASE_HEALTH_ENEMY_T2 = 100.0f;
	public const int SQUAD_BASE_SIZE_T2 = 1; // Currently static, but, COP Car and Copter can be varied way later
	public const int BASE_LEVEL_ENEMY_T2 = 5; // After this level, this tier enemy will be assigned to the level
	/* Base Constants for Computing Tier-3 */
	public const int BASE_ENEMY_UNITS_T3 = 2;
	public const float BASE_HEALTH_ENEMY_T3 = 80.0f;
	public const int SQUAD_BASE_SIZE_T3 = 2;
	public const int BASE_LEVEL_ENEMY_T3 = 10;
	/* Base Constants for Computing Tier-4 */
	public const int BASE_ENEMY_UNITS_T4 = 1;
	public const float BASE_HEALTH_ENEMY_T4 = 200.0f;
	public const int SQUAD_BASE_SIZE_T4 = 2;
	public const int BASE_LEVEL_ENEMY_T4 = 15;
	/* Math constants */
	public const int ENEMY_UNIT_ROTATION = 5;
	public const int ENEMY_COMPLETE_CYCLE = 100;
	public const int ENEMY_SQUAD_CYCLE = 20;
	public const float RANDOM_SPACE = 1000.0f;
	
	public const float BASE_HEALTH_ENEMY_BOSS = 400.0f;
	

	// Add variables here that you want to set before coming to this class
	public static int g_enemyUnitsRemaining = 0;
	public static int g_enemiesEscaped = 0;
	public static int g_killPoint = 0;

	// Level Information Class:
	public static LevelData currentLevelData = null;
  public static readonly int[] kpArray = new int[] { 1, 2, 4, 10, 20 };

  public static int totalEnemyUnitsInScene = 0;
  public static bool gameplayOver = false;

  public static bool isPoliceMode = true;
  public static bool isTestMode = false;

  public static int calculateKp(LevelData lvlData)
  {
      int kp = 0;
      for (int i = 0; i < lvlData.enemyCount.Length; i++)
      {
          kp += lvlData.enemyCount[i] * kpArray[i];
      }
      return kp;
  }
	
	/* Soldier - Animation */
	public enum SoldierAnim{Running, Fire, Die};
}
