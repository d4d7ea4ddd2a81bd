/// <summary>
/// The LevelManager of a level known only by its number (tier constants of LMC).
/// </summary>
public class AsLevelManager : LevelManager
{
	public AsLevelManager(int level) : base(level)
	{
	}
}
