using UnityEngine;

/// <summary>
/// Pooled projectile of a Canon: flies straight on, or homes on a target; on reaching the target
/// it deals its damage (an enemy's bullet hurts the player, the player's hurts an enemy), blows up
/// and goes back to the pool.
/// </summary>
public class Bullet : MonoBehaviour
{
	public Explosion explosionPrefab;
	public float shootSpeed = 10f;
	public float lifeTime = 5f;

	private bool isPlayerBullet;
	private float damage;
	private GameObject target;
	private float tolerance;
	private bool flying;
	private float age;

	public void onSpawn(bool isPlayerBullet, float damage)
	{
		this.isPlayerBullet = isPlayerBullet;
		this.damage = damage;
		target = null;
		age = 0;
	}

	public void fire()
	{
		flying = true;
	}

	public void startFollowShot(GameObject target, float speed, float tolerance)
	{
		this.target = target;
		shootSpeed = speed;
		this.tolerance = tolerance;
		flying = true;
	}

	void Update()
	{
		if (!flying)
		{
			return;
		}
		age += Time.deltaTime;
		if (target)
		{
			transform.LookAt(target.transform.position);
			if (Vector3.Distance(transform.position, target.transform.position) <= tolerance)
			{
				hitTarget();
				return;
			}
		}
		transform.position += transform.forward * shootSpeed * Time.deltaTime;
		if (age >= lifeTime)
		{
			flying = false;
			this.Recycle();
		}
	}

	void hitTarget()
	{
		flying = false;
		if (isPlayerBullet)
		{
			EnemyScript enemy = target.GetComponent<EnemyScript>();
			if (enemy)
			{
				enemy.setDamage(damage, transform.position);
			}
		}
		else
		{
			PlayerScript player = target.GetComponent<PlayerScript>();
			if (player)
			{
				player.setDamage(damage);
			}
		}
		if (explosionPrefab)
		{
			explosionPrefab.Spawn(transform.position);
		}
		this.Recycle();
	}
}
