/*
 * Scene-wide access point for pooled combat effects. Awake publishes this instance and pre-creates
 * pools of five blood splats, shell casings and fire effects. Each spawn method takes an object
 * from ObjectPool at the given position and starts its effect; the electric effect is instantiated
 * fresh instead.
 */
using UnityEngine;

public class PoolHandler : MonoBehaviour
{

	/// <summary>
	/// Set in Awake; if more than one PoolHandler exists, the one that wakes last is returned.
	/// </summary>
	public static PoolHandler Instance
	{
		get;
		private set;
	}
	
	public RocketScript rocketPrefab;
	public ShipRocketScript shipRocketPrefab;
	public FireEffectParticleScript fireEffectPrefab;
	public BloodSplatScript  bslpatPrefab;
	public GameObject electricEffectPrefab;
	public DestroyBullet bulletPrefab;

	public BulletHit bulletHit;
	public BulletExplosion bulletExplode;

	private int rocketQuantity;
	private int fireEffectQuantity;
	// Use this for initialization
	void Awake () {
		Instance = this;
		// Each pool starts with 5 objects.
		ObjectPool.CreatePool<BloodSplatScript> (bslpatPrefab, 5);
		ObjectPool.CreatePool<DestroyBullet> (bulletPrefab, 5);
		ObjectPool.CreatePool<FireEffectParticleScript> (fireEffectPrefab, 5);
	
	}

	public RocketScript getRocket(Vector3 position)
	{
		RocketScript thisScript = ObjectPool.Spawn<RocketScript>(rocketPrefab, position);
		return thisScript;
	}

	public ShipRocketScript getShipRocket(Vector3 position)
	{
		ShipRocketScript thisScript = ObjectPool.Spawn<ShipRocketScript>(shipRocketPrefab, position);
		return thisScript;
	}

	public FireEffectParticleScript getFireEffect(Vector3 position)
	{
		FireEffectParticleScript thisScript = ObjectPool.Spawn<FireEffectParticleScript>(fireEffectPrefab, position);
		return thisScript;
	}

	public void showSplat(Vector3 pos)
	{
		BloodSplatScript splat = ObjectPool.Spawn<BloodSplatScript>(bslpatPrefab,  pos);
		splat.playSplat ();
	}

	/// <summary>
	/// Returns the splat inactive so the caller decides when to show it.
	/// </summary>
	public BloodSplatScript CreateSplat(Vector3 pos)
	{
		BloodSplatScript splat = ObjectPool.Spawn<BloodSplatScript>(bslpatPrefab,  pos);
		splat.gameObject.SetActive (false);
		return splat;
	}

	public GameObject CreateElectricEffect(Vector3 pos)
	{
		// A new instance on every call, returned inactive; it does not come from a pool.
		GameObject effect = (GameObject)Instantiate (electricEffectPrefab, pos, Quaternion.identity);
		effect.gameObject.SetActive (false);
		return effect;
	}

	public void spawnShell(Vector3 pos)
	{
		DestroyBullet script = ObjectPool.Spawn<DestroyBullet>(bulletPrefab, pos);
		script.playAnim ();
	}

	public void spawnFireEffect(Vector3 pos, Vector3 angle, int matId)
	{
		// The effect is told its direction and material id right after spawning.
		FireEffectParticleScript script = ObjectPool.Spawn<FireEffectParticleScript>(fireEffectPrefab, pos);
		script.fire (angle, matId);
	
	}

	public void ShowBulletHit(Vector3 pos)
	{
		BulletHit bullet = ObjectPool.Spawn<BulletHit>(bulletHit, pos);
	}

	public void ShowBulletExplosion(Vector3 pos)
	{
		BulletExplosion bullet = ObjectPool.Spawn<BulletExplosion>(bulletExplode, pos);
	}
}
