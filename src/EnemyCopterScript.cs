/*
 * A helicopter enemy that orbits its target while firing. On death it stops orbiting, spins and
 * sinks through tweens, and after 2 s plays its death sound and turns on its particles. Both spawn
 * paths switch the particles off.
 */
using System.Collections;
using UnityEngine;

public class EnemyCopterScript : EnemyScript
{
	public ParticleEmitter particles;

	public override void playDeathAnimation()
	{
		Constants.killBonus += Methods.getRandomNumber(17, 20);
		Constants.kill_count_copter++;
		// The orbit is stopped first so that it does not fight the crash tweens.
		StopCoroutine("rotateAroundPlayer");
		// 1080 degrees is three full turns over 3 s, while the copter sinks to y = -10.
		LeanTween.rotateY(base.gameObject, 1080f, 3f);
		LeanTween.moveY(base.gameObject, -10f, 3f);
		StartCoroutine("showParticles");
		Invoke("crashSound", 2f);
	}

	private IEnumerator showParticles()
	{
		// This delay matches the 2 s Invoke of crashSound, so the sound and the smoke start near
		// the end of the fall.
		yield return new WaitForSeconds(2f);
		Methods.playSound(deathSound);
		particles.emit = true;
	}

	public override void OnStartingFire()
	{
		StartCoroutine("rotateAroundPlayer");
	}

	private IEnumerator rotateAroundPlayer()
	{
		while (true)
		{
			// The copter orbits around world up through the target's position at myData.moveSpeed
			// degrees per second.
			base.transform.RotateAround(getTarget().transform.position, Vector3.up, myData.moveSpeed * Time.deltaTime);
			yield return new WaitForEndOfFrame();
		}
	}

	public void onCopterSpawnSAD(EnemyDO pData)
	{
		onSpawn(pData, null);
		// The particles are turned off on spawn so that a reused copter does not start out
		// smoking.
		particles.emit = false;
	}

	public void onCopterSpawnPAB(EnemyDO pData, Transform et)
	{
		onSpawn(pData, et);
		particles.emit = false;
	}
}
