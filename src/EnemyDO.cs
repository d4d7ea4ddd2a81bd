/// <summary>
/// The stats of one enemy: health, movement, stop distance, fire damage and rate, recycle delay.
/// </summary>
[System.Serializable]
public class EnemyDO
{
	public float health;
	public float moveSpeed;
	public float stopDistance;
	public float recycleDelay;
	public float fireDamage;
	public float fireRate;

	public void copyValues(EnemyDO other)
	{
		health = other.health;
		moveSpeed = other.moveSpeed;
		stopDistance = other.stopDistance;
		recycleDelay = other.recycleDelay;
		fireDamage = other.fireDamage;
		fireRate = other.fireRate;
	}
}
