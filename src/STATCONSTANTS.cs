/// <summary>
/// Balance tables for refills, special-power tiers, mine damage, kill bonuses and guns. The scalar
/// values are constants. The gun tables are parallel arrays read by the same index, so one gun's
/// zoom, stability, capacity, rate, damage and reload values sit at the same position in each
/// array. readonly only fixes the array reference, so the elements can still change at runtime. The
/// price, type and name arrays are not readonly and can be replaced entirely.
/// </summary>
public class STATCONSTANTS
{
	public const int POWER_REFILL_PRICE = 1;
	public const int HEALTH_REFILL_PRICE = 1;
	public const float MAX_POWER = 100f;
	public const float MAX_HEALTH = 100f;

	public const int PRIMARY_POWER = 33;
	public const int INTERMEDIATE_POWER = 66;
	public const int ADVANCED_POWER = 99;

	/// <summary>
	/// These unlock levels, 1, 6 and 12, are the same numbers as SC.P_LEVEL_1 to 3 and
	/// Constants.LV_AIRSTRIKE_1 to 3.
	/// </summary>
	public const int LV_POWER_PRIMARY = 1;
	public const int LV_POWER_INTERMEDIATE = 6;
	public const int LV_POWER_ADVANCED = 12;

	/// <summary>
	/// Damage rises by 6 per mine level: 12, 18, then 24.
	/// </summary>
	public const int MINES_LV1_DAMAGE = 12;
	public const int MINES_LV2_DAMAGE = 18;
	public const int MINES_LV3_DAMAGE = 24;

	/// <summary>
	/// Each bonus pair gives a minimum and a maximum, and no minimum is above its maximum.
	/// </summary>
	public const int BONUS_COPTER_MIN = 17;
	public const int BONUS_COPTER_MAX = 20;
	public const int BONUS_SOLDIER_MIN = 5;
	public const int BONUS_SOLDIER_MAX = 7;
	public const int BONUS_TANK_MIN = 10;
	public const int BONUS_TANK_MAX = 16;
	public const int BONUS_COMANDER_MIN = 8;
	public const int BONUS_COMANDER_MAX = 12;
	public const int BONUS_LEVEL_COMPLETION = 2;
	public const int BONUS_GOOD_HEALTH = 2;
	public const int BONUS_BOSS_LEVEL = 4;

	public const int MIN_LIMIT = 500;
	public const int MAX_LIMIT = 700;
	public const float DIVIDER = 1000f;

	public const int TOTAL_GUNS = 4;
	public const int BASE_GRENADE_GUN_RATE = 10;
	public const int BASE_RELOAD_MULTIPLIER = 100;

	/// <summary>
	/// Index 0 holds 0, so the real prices begin at index 1.
	/// </summary>
	public static int[] gunCashGoldPrice =
	{									
		//Starting Prices Of Weapons
		0,
		270, 									//Composite Bow
		983, 									//Mp1 Silenced
		1165,                                   //WristBow
		
        50, //Camouflage
        100, //Steady Aim
		300, //Eagle Eye
		600, //Night Vision
	};
	
	/// <summary>
	/// Every entry is 1, the same value as Constants.WEAPON_PURCHASE_CURRENCY_CASH.
	/// </summary>
	public static int[] gunPurchasePriceType =
	{
		1,	//Null Condition - Will not arise
		1,
		1,
		1,
		1,
		1,
		1,
		1,
		1,
		1	
	};

    public static string[] gunNames = 
	{
		string.Empty,	//Null equivalent
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty
    };

	/// <summary>
	/// Each of these six tables has four entries, the same count as TOTAL_GUNS.
	/// </summary>
	public static readonly float[] GunRateUpgrade = { 1f, 1.75f, 2.5f, 3.25f };
	public static readonly float[] GunRateBasePrice = { 600f, 800f, 1200f, 1400f };
	public static readonly float[] GunRatePriceStep = { 310f, 420f, 535f, 680f };
	public static readonly int[] GunLevelStep = { 1, 2, 3, 4 };
	public static readonly float[] GunMinReloadTime = { 1f, 1f, 1f, 1f };
	public static readonly float[] GunMaxReloadTime = { 5f, 5f, 5f, 5f };

	public static readonly int[] GunMaxCapacity =
	{
		12, 14, 16, 26, 18, 20, 22, 40, 6, 16, 120, 14,
		12, 14, 16, 26, 18, 20, 22, 40, 6, 16, 120, 14, 14
	};

	public static readonly float[] GunMinZoom =
	{
		8f, 9f, 10f, 11f, 1.1f, 1.1f, 1.5f, 1.4f, 1.2f, 1.2f, 1.5f, 1.2f,
		12f, 13f, 14f, 15f, 1.1f, 1.1f, 1.5f, 1.4f, 1.2f, 1.2f, 1.5f, 1.2f, 1.2f,
		14f, 14f, 14f, 14f
	};

	public static readonly float[] GunMaxZoom =
	{
		24f, 26f, 30f, 32f, 1.8f, 2f, 2.8f, 3.5f, 4f, 4.2f, 4.2f, 4.5f,
		24f, 26f, 30f, 32f, 1.8f, 2f, 2.8f, 3.5f, 4f, 4.2f, 4.2f, 4.5f, 4.5f
	};

	public static readonly int[] GunMinStability =
	{
		40, 50, 70, 75, 3, 3, 15, 22, 3, 3, 5, 1,
		10, 20, 70, 75, 3, 3, 15, 22, 3, 3, 5, 1, 1,
		75, 75, 75, 75
	};

	public static readonly int[] GunMaxStability =
	{
		87, 90, 90, 92, 12, 18, 30, 50, 17, 19, 25, 18,
		87, 90, 90, 92, 12, 18, 30, 50, 17, 19, 25, 18, 18,
		75, 75
	};

	public static readonly int[] GunMinCapacity =
	{
		5, 8, 5, 8, 15, 15, 30, 15, 50, 50, 50, 50,
		5, 8, 5, 8, 30, 15, 30, 15, 50, 50, 50, 50, 30,
		5, 8, 5, 8
	};

	public static readonly float[] GunRateOfFire =
	{
		1.5f, 1.25f, 1.13f, 1f, 15f, 15f, 30f, 15f, 50f, 50f, 50f, 50f,
		0.8f, 0.6f, 0.5f, 0.25f, 30f, 15f, 30f, 15f, 50f, 50f, 50f, 50f, 30f,
		0.2f, 0.2f, 0.2f, 0.2f
	};

	public static readonly int[] GunMinDamage =
	{
		35, 50, 70, 100, 5, 7, 10, 14, 15, 22, 35, 51,
		150, 150, 275, 300, 20, 30, 30, 56, 76, 110, 161, 242, 60,
		325, 350, 350, 350
	};

	public static readonly float[] GunReloadTime =
	{
		1f, 0.5f, 1f, 0.5f, 3f, 3f, 2f, 3f, 2f, 2f, 2f, 2f,
		1f, 0.5f, 1f, 0.5f, 2f, 3f, 2f, 2f, 2f, 2f, 2f, 2f, 60f
	};

	public static readonly int[] GunMaxDamage =
	{
		124, 151, 399, 711, 37, 62, 74, 105, 360, 570, 38, 620,
		124, 151, 399, 711, 37, 62, 74, 105, 360, 570, 38, 620, 620
	};

    public static readonly int[] gunUpgradeCoinPrice = //index 0 represents Level + 1(current level)
        {
            3, 4, 6, 8, 11, 14, 18, 22, 27, 32, 3, 4, 6, 8, 11, 14, 18, 22, 27, 32,32                //Gold Price for each upgrade
        };

	/// <summary>
	/// Ten entries, all 0, because int arrays are zero-initialized.
	/// </summary>
	public static readonly int[] gunUpgradeWaitTime = new int[10];

	/// <summary>
	/// Ten entries: the first five are 0, followed by 1, 2, 3, 4 and 8.
	/// </summary>
	public static readonly int[] gunUpgradeWaitGems = //index 0 represents Level + 1(current level)
	{
		0,
		0,
		0,
		0,
		0,
		1,
		2,
		3,
		4,
		8,
	};
}
