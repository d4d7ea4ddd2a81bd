using System.Collections.Generic;

/// <summary>
/// Body of a server reply: the status of the call and what it returns, each value a JSON text
/// keyed by the name of its business object (GangBO, WeaponCategory, AppInfo ...).
/// </summary>
public class respons
{
	public ResponseStatus Status;

	public Dictionary<string, string> Response;
}
