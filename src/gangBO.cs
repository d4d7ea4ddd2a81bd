using System.Collections.Generic;

/// <summary>
/// The player's account ("gang") as the server sends it on login and after every call that changes it.
/// </summary>
public class gangBO
{
	public int GangId;

	public string name;

	public int gold;

	public int CashInHand;

	public int experiencePoints;

	public int killPoints;

	public int TP;

	public int health;

	public List<int> weapons = new List<int>();
}
