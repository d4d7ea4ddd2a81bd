/*
 * A tank enemy whose turret top keeps turning toward the target once firing starts. Each shot
 * plays a sound, stretches the barrel, and pushes the whole tank back along its facing; tweens
 * then return both to where they were. Both spawn paths switch the smoke particles off, and death
 * turns them on after the base death handling and kill bookkeeping.
 */
using System.Collections;
using UnityEngine;

public class EnemyTankScript : EnemyScript
{
	private const float animZ = 1f;

	private const float speed = 200f;

	public GameObject tankBarrel;

	public GameObject tankTop;

	public ParticleEmitter particles;

	private Vector3 barrelBaseScale;

	private Vector3 basePosition;

	public AudioSource fireSound;

	public void onTankSpawnSAD(EnemyDO pData)
	{
		onSpawn(pData, null);
		particles.emit = false;
	}

	public void onTankSpawnPAB(EnemyDO pData, Transform et)
	{
		onSpawn(pData, et);
		particles.emit = false;
	}

	public override void OnGunFired()
	{
		base.OnGunFired();
		Methods.playSound(fireSound);
		// The rest scale and position are read again on every shot rather than once.
		barrelBaseScale = tankBarrel.transform.localScale;
		basePosition = base.transform.position;
		// The barrel's x scale doubles and its y scale halves, while z is fixed to animZ; a
		// (1,1,1) barrel becomes (2,0.5,1) before tweening back over 0.3 s.
		tankBarrel.transform.localScale = new Vector3(barrelBaseScale.x * 2f, barrelBaseScale.y / 2f, animZ);
		// The tank moves 0.5 units opposite its forward direction and tweens back to basePosition
		// over 1 s.
		base.transform.position = basePosition - base.transform.forward * 0.5f;
		LeanTween.scale(tankBarrel, barrelBaseScale, 0.3f);
		LeanTween.move(base.transform.gameObject, basePosition, 1f);
	}

	public override void OnStartingFire()
	{
		StartCoroutine("moveTankHead");
	}

	private IEnumerator moveTankHead()
	{
		while (true)
		{
			yield return new WaitForEndOfFrame();
			Quaternion q = Quaternion.LookRotation(getTarget().transform.position - tankTop.transform.position);
			// Only the turret top rotates, at most 200 degrees per second; the hull keeps its
			// heading.
			tankTop.transform.rotation = Quaternion.RotateTowards(tankTop.transform.rotation, q, speed * Time.deltaTime);
			yield return Methods._sync(this);
		}
	}

	public override void playDeathAnimation()
	{
		// The base death handling runs first here, and the bonus is a random 10 to 16.
		base.playDeathAnimation();
		Constants.killBonus += Methods.getRandomNumber(10, 16);
		Constants.kill_count_tank++;
		particles.emit = true;
	}
}
