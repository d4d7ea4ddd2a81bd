using System;

/// <summary>
/// One episode: the latest level that unlocks it, the type of its levels and its levels in order.
/// </summary>
[Serializable]
public class Sniper3DLevelInfo
{
	public int LevelToUnlockEpisode;
	public Sniper3D.LevelWindow.Sniper3DLevelWindow.LevelType LevelType;
	public Sniper3DLevelData[] _LevelData;
}
