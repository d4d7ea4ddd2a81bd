/// <summary>
/// The server-backed wallet and progress, kept in the gang the server last sent
/// (Constants.CachedServerData_GangBO); all zero until a login fills it. Each change is synced to the server.
/// </summary>
public static class ServerPreference
{
	public static int GetGold()
	{
		return Constants.CachedServerData_GangBO == null ? 0 : Constants.CachedServerData_GangBO.gold;
	}

	public static void SetGold(int gold)
	{
		if (Constants.CachedServerData_GangBO != null)
			Constants.CachedServerData_GangBO.gold = gold;
		ServerCallHandler.SyncGang();
	}

	public static void AddGold(int gold)
	{
		SetGold(GetGold() + gold);
	}

	public static int GetCash()
	{
		return Constants.CachedServerData_GangBO == null ? 0 : Constants.CachedServerData_GangBO.CashInHand;
	}

	public static void AddCash(int cash)
	{
		Constants.setPlayerCash(GetCash() + cash);
		ServerCallHandler.SyncGang();
	}

	public static int GetXP()
	{
		return Constants.CachedServerData_GangBO == null ? 0 : Constants.CachedServerData_GangBO.experiencePoints;
	}

	public static int GetTP()
	{
		return Constants.CachedServerData_GangBO == null ? 0 : Constants.CachedServerData_GangBO.TP;
	}

	public static void SetIsWeaponPurchased(int weaponId, bool purchased)
	{
		if (Constants.CachedServerData_GangBO == null)
			return;
		Constants.CachedServerData_GangBO.weapons.Remove(weaponId);
		if (purchased)
			Constants.CachedServerData_GangBO.weapons.Add(weaponId);
		ServerCallHandler.SyncGang();
	}
}
