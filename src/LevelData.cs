using UnityEngine;

/// <summary>
/// Per-level asset of the wave spawner: mission type, timing, escape limit, spawn positions and the
/// enemy count of each kind (indexed like LMC.kpArray).
/// </summary>
public class LevelData : ScriptableObject
{
	public enum MissionType
	{
		StandAndDeliver,
		PointAtoB
	}

	public MissionType missionType;
	public float levelTime;
	public float startDelay;
	public int PABEscapeCount;
	public int SADLevelPosition;
	public int PABLevelPosition;
	public int[] enemyCount = new int[5];
}
