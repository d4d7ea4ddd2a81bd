/// <summary>
/// The LevelManager of a Stand-and-Deliver or Point A to B level, from its LevelData.
/// </summary>
public class SADLevelManager : LevelManager
{
	public SADLevelManager(LevelData data) : base(data)
	{
	}
}
