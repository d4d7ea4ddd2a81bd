using UnityEngine;

/// <summary>
/// Spawn points of one level position: each parent's children are the points (Stand and Deliver),
/// or its "Start" and "Exit" children hold s0..sN and e0..eN (Point A to B).
/// </summary>
[System.Serializable]
public class LevelPositionData
{
	public GameObject SoldierSpawnPointParent;
	public GameObject TankSpawnPointParent;
	public GameObject CopterSpawnPointParent;
}
