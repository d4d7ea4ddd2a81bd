using UnityEngine;

/// <summary>
/// The HUMV (cop car) of the wave levels: drives in like a tank, fires from its roof gun and
/// burns when destroyed.
/// </summary>
public class EnemyHUMVScript : EnemyScript
{
	public ParticleEmitter particles;

	public AudioSource fireSound;

	public void onHUMVSpawnSAD(EnemyDO pData)
	{
		onSpawn(pData, null);
		particles.emit = false;
	}

	public void onHUMVSpawnPAB(EnemyDO pData, Transform et)
	{
		onSpawn(pData, et);
		particles.emit = false;
	}

	public override void OnGunFired()
	{
		base.OnGunFired();
		Methods.playSound(fireSound);
	}

	public override void playDeathAnimation()
	{
		base.playDeathAnimation();
		Constants.killBonus += Methods.getRandomNumber(12, 16);
		Constants.kill_count_copCar++;
		particles.emit = true;
	}
}
