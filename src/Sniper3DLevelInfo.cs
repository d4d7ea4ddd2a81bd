using System;

/// <summary>
/// One episode: the latest level that unlocks it and its levels in order.
/// </summary>
[Serializable]
public class Sniper3DLevelInfo
{
	public int LevelToUnlockEpisode;
	public Sniper3DLevelData[] _LevelData;
}
