// Stands in for the Tapstream attribution SDK: it prints what it is asked.
using UnityEngine;

public class Tapstream
{
	public class Config
	{
	}

	public static void Create(string accountName, string developerSecret, Config config)
	{
		Debug.Log("[tapstream] Create " + accountName);
	}
}
