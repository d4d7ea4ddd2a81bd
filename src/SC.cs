/// <summary>
/// Integer tuning values for health, power and special-power pricing. Starting health and power are
/// both 100, each with step sizes and base and step costs. P_LEVEL_1 to 3 (1, 6, 12) equal
/// Constants.LV_AIRSTRIKE_1 to 3.
/// </summary>
public class SC
{
    // Starting Values
    public const int INITIAL_HEALTH = 100;
    public const int HEALTH_STEP = 10;

    // Re-arming
    public const int HEALTH_BASE_COST = 700;
    public const int HEALTH_STEP_COST = 700;
    public const int INITIAL_POWER = 100;
    public const int POWER_STEP = 20;
	public const int POWER_BASE_COST = 10;
	public const int POWER_STEP_COST = 10;

	public const int BASE_PRICE_AIRSTRIKE = 7;
	public const int BASE_PRICE_MINE = 9;
	public const int BASE_PRICE_INVUL = 11;

	public const int PRICE_STEPPING_POWER_PRIMARY = 2;
	public const int PRICE_STEPPING_POWER_INTERMEDIATE = 3;
	public const int PRICE_STEPPING_POWER_ADVANCED = 4;

	public const int P_LEVEL_1 = 1;
	public const int P_LEVEL_2 = 6;
	public const int P_LEVEL_3 = 12;
	public const int SPECIAL_POWER_STEP = 1;
}
