/*
 * A rocket-carrying enemy built on EnemyScript. Both spawn entry points forward to onSpawn, one
 * with a transform and one with null. OnStartingFire records the gun's resting scale, plays the
 * fire animation and starts a coroutine that turns the whole body toward the target every frame.
 * Each shot squashes the gun and tweens it back. Death adds a random kill bonus and counts a
 * rocket kill before the base death handling runs.
 */
using System.Collections;
using UnityEngine;

public class EnemyCommandoScript : EnemyScript
{
	private const float speed = 200f;

	public GameObject gunObject;

	private Vector3 baseGunScale;

	public void onRocketSpawnSAD(EnemyDO pData)
	{
		onSpawn(pData, null);
	}

	public void onRocketSpawnPAB(EnemyDO pData, Transform et)
	{
		onSpawn(pData, et);
	}

	public override void OnStartingFire()
	{
		// OnGunFired squashes from and tweens back to this scale, so this method must run before
		// the first shot; until then baseGunScale is the default zero vector.
		baseGunScale = gunObject.transform.localScale;
		if (animScript != null)
		{
			Debug.Log("lets fire");
			animScript.playAnim(ANIMSTATES.Infantry.FIRE);
		}
		StartCoroutine("moveHead");
	}

	public override void OnGunFired()
	{
		base.OnGunFired();
		// This is the recoil pose: a (1,1,1) gun becomes (0.7,1.3,1), and LeanTween restores it
		// over 0.3 s.
		gunObject.transform.localScale = new Vector3(baseGunScale.x * 0.7f, baseGunScale.y * 1.3f, baseGunScale.z);
		LeanTween.scale(gunObject, baseGunScale, 0.3f);
	}

	public override void playDeathAnimation()
	{
		// Adds a random amount from Methods.getRandomNumber(8, 12) to the shared kill bonus.
		Constants.killBonus += Methods.getRandomNumber(8, 12);
		Constants.kill_count_rocket++;
		if (animScript != null)
		{
			animScript.playAnim(ANIMSTATES.Infantry.DEATH);
		}
		base.playDeathAnimation();
	}

	private IEnumerator moveHead()
	{
		while (true)
		{
			yield return new WaitForEndOfFrame();
			// getTarget() is read on every pass, so a change of target is picked up on the next
			// frame.
			Quaternion q = Quaternion.LookRotation(getTarget().transform.position - base.transform.position);
			// RotateTowards caps the turn at 200 degrees per second, which is about 3.3 degrees
			// per frame at 60 fps.
			base.transform.rotation = Quaternion.RotateTowards(base.transform.rotation, q, speed * Time.deltaTime);
			yield return Methods._sync(this);
		}
	}
}
