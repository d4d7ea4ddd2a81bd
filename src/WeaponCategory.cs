/*
 * Maps a string key to a list of WeaponInfo, with the dictionary created empty.
 */
using System.Collections.Generic;

public class WeaponCategory
{
	public Dictionary<string, List<WeaponInfo>> weaponList;

	public WeaponCategory()
	{
		weaponList = new Dictionary<string, List<WeaponInfo>>();
	}
}
