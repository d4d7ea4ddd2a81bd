/*
 * An infantry enemy. Spawning silences the fire sound and re-enables the head hit area. Starting
 * to fire stops the footsteps, and each shot plays a sound and a gun recoil. On death, if a
 * ragdoll prefab is assigned, a ragdoll posed bone by bone from the animated model replaces it;
 * otherwise the model stays for the death animation and blood is spilled after 3 s. Death also
 * adds a kill bonus, may count and log an enemy kill, marks the soldier dead after 1 s and plays
 * one of two death sounds. setColoredExplosionPosition has to be called before playDeathAnimation
 * so that the explosion appears at the hit point.
 */
using UnityEngine;
using Sniper3D.LevelWindow;

public class EnemySoldierScript : EnemyScript
{
	public GameObject coloredExplosion;

	public GameObject gunObject;

	private Vector3 baseGunScale;

	public AudioSource fireSound;

	public AudioSource stepsSound;

	public GameObject HeadArea;

	public GameObject RagdollModel;

	public GameObject OriginalModel;

	private Vector3 ColoredExplosionHitPos;

	public Transform TransForBlood;

	private bloodSpillScript spillScript;

	public void playStepSound()
	{
		Methods.playSound(stepsSound);
	}

	public void onSoldierSpawnSAD(EnemyDO pData)
	{
		fireSound.Stop();
		HeadArea.SetActive(true);
		onSpawn(pData, null);
	}

	public void onSoldierSpawnPAB(EnemyDO pData, Transform et)
	{
		fireSound.Stop();
		HeadArea.SetActive(true);
		onSpawn(pData, et);
		// After onSpawn, the target is set to the given transform's object.
		target = et.gameObject;
	}

	public override void OnStartingFire()
	{
		stepsSound.Stop();
		baseGunScale = gunObject.transform.localScale;
		if (animScript != null)
		{
			animScript.playAnim(ANIMSTATES.Infantry.FIRE);
		}
	}

	public override void OnGunFired()
	{
		base.OnGunFired();
		Methods.playSound(fireSound);
		gunObject.transform.localScale = new Vector3(baseGunScale.x * 0.7f, baseGunScale.y * 1.3f, baseGunScale.z);
		LeanTween.scale(gunObject, baseGunScale, 0.3f);
	}

	public override void setColoredExplosionPosition(Vector3 pos)
	{
		ColoredExplosionHitPos = pos;
	}

	public override void playDeathAnimation()
	{
		// If setColoredExplosionPosition was never called, this spawns at the world origin, the
		// default value of ColoredExplosionHitPos.
		if (coloredExplosion)
		{
			Object.Instantiate(coloredExplosion, ColoredExplosionHitPos, base.transform.rotation);
		}
		fireSound.Stop();
		if (RagdollModel != null)
		{
			AnimateRagdoll();
			// When a ragdoll is used, the base death handling runs only for bikers.
			if (isBiker)
			{
				base.playDeathAnimation();
			}
		}
		else
		{
			// With no ragdoll, the blood waits 3 s so the death animation can play first.
			Invoke("bloodSpill", 3f);
			base.playDeathAnimation();
		}
		HeadArea.SetActive(false);
		Constants.killBonus += Methods.getRandomNumber(5, 7);
		// The kill counts only for non-civilians that either carry a PrisonerBehaviour or are
		// flagged as vehicles.
		if (!isCivilian && (GetComponent<PrisonerBehaviour>() || isVehical))
		{
			Constants.kill_count_soldier++;
			if (Constants.LevelType != null)
			{
				// The event name is the level type, then "Mission" followed by Selected_Level - 1
				// (left empty in Survival), then the kill count; for example, Selected_Level 4
				// outside Survival gives "Mission3".
				Constants.LogGAEvent(string.Format("{0}:Mission{1}:EnemyKilled{2}", Constants.LevelType, Constants.LevelType.Equals(Sniper3DLevelWindow.LevelType.Survival.ToString()) ? string.Empty : (Constants.Selected_Level - 1).ToString(), Constants.kill_count_soldier));
			}
		}
		if (animScript != null)
		{
			// Root motion is turned on so that the death animation moves the body itself.
			animScript.getAnimator.applyRootMotion = true;
			animScript.playAnim(ANIMSTATES.Infantry.DEATH);
		}
		// IsDead and IsAlive change only 1 s after death begins.
		Invoke("DeclareDead", 1f);
		// Random.Range(1, 5) on ints gives 1 to 4, and 2 and 4 are even, so each death sound plays
		// about half the time.
		if (Random.Range(1, 5) % 2 == 0)
		{
			if (SoundManager.GetInstance() != null)
			{
				SoundManager.GetInstance().StopAllAlienAnimationSounds();
				SoundManager.GetInstance().Play(SoundManager.Sound.ALIEN_DEATH_1);
			}
		}
		else if (SoundManager.GetInstance() != null)
		{
			SoundManager.GetInstance().StopAllAlienAnimationSounds();
			SoundManager.GetInstance().Play(SoundManager.Sound.ALIEN_DEATH_2);
		}
	}

	private void DeclareDead()
	{
		base.IsDead = true;
		IsAlive = false;
	}

	public void AnimateRagdoll()
	{
		// The animated pose is captured before the ragdoll is created, so the copy starts from the
		// pose at the moment of death.
		Transform[] originalBones = OriginalModel.GetComponentsInChildren<Transform>();
		GameObject ragdoll = Object.Instantiate(RagdollModel, OriginalModel.transform.position, Quaternion.identity) as GameObject;
		ragdoll.transform.parent = OriginalModel.transform.parent;
		Transform[] ragdollBones = ragdoll.GetComponentsInChildren<Transform>();
		// The gun is dropped in every level except those where Selected_Level - 1 is 1, 3 or 9. It
		// is reparented two levels up and made non-kinematic with gravity so that it falls.
		if (Constants.Selected_Level - 1 != 1 && Constants.Selected_Level - 1 != 3 && Constants.Selected_Level - 1 != 9 && gunObject)
		{
			gunObject.transform.parent = base.transform.parent.parent;
			Rigidbody gunBody = gunObject.GetComponent<Rigidbody>();
			if (gunBody)
			{
				gunObject.GetComponent<Rigidbody>().isKinematic = false;
				gunObject.GetComponent<Rigidbody>().useGravity = true;
			}
		}
		ragdoll.transform.position = OriginalModel.transform.position;
		ragdoll.transform.rotation = OriginalModel.transform.rotation;
		// Each original bone is compared with every ragdoll bone by name; where several ragdoll
		// bones share a name, each one takes the pose.
		foreach (Transform bone in originalBones)
		{
			foreach (Transform ragdollBone in ragdollBones)
			{
				if (bone.name.Equals(ragdollBone.name))
				{
					ragdollBone.position = bone.position;
					ragdollBone.rotation = bone.rotation;
				}
			}
		}
		// The animated model is hidden so that only the ragdoll is visible.
		OriginalModel.SetActive(false);
		Methods.playSound(deathSound);
		spillScript = GetComponent<bloodSpillScript>();
		Invoke("bloodSpill", 0.1f);
		Object.FindObjectOfType<MouseLook>().PerformRaycast(ragdoll);
		// The whole soldier object is destroyed 100 s after the ragdoll appears.
		Invoke("TimedDestroy", 100f);
	}

	private void bloodSpill()
	{
		// A body more than 1000 units from the reference point is never chosen; if none qualifies,
		// the blood spills at the starting spillPoint.
		float nearestDistance = 1000f;
		// The starting spillPoint is the previous TransForBlood, read before TransForBlood is
		// replaced with MouseLook's value.
		Transform spillPoint = TransForBlood;
		spillScript = GetComponent<bloodSpillScript>();
		TransForBlood = Object.FindObjectOfType<MouseLook>().TransForBlood;
		if (RagdollModel)
		{
			foreach (Rigidbody body in GetComponentsInChildren<Rigidbody>())
			{
				// The closest child rigidbody to the reference point wins, and the soldier's own
				// root rigidbody is skipped.
				if (body != GetComponent<Rigidbody>() && TransForBlood && Vector3.Distance(body.transform.position, TransForBlood.position) < nearestDistance)
				{
					spillPoint = body.transform;
					nearestDistance = Vector3.Distance(body.transform.position, TransForBlood.position);
				}
			}
			if (spillScript != null)
			{
				spillScript.spillBlood(spillPoint, 2f);
			}
		}
		else if (spillScript != null)
		{
			foreach (Transform child in OriginalModel.GetComponentsInChildren<Transform>())
			{
				// Without a ragdoll, the nearest transform in the original model is used instead,
				// and the root transform is skipped.
				if (child != base.transform && TransForBlood && Vector3.Distance(child.position, TransForBlood.position) < nearestDistance)
				{
					spillPoint = child;
					nearestDistance = Vector3.Distance(child.position, TransForBlood.position);
				}
			}
			spillScript.spillBlood(spillPoint, 2f);
		}
	}

	private void TimedDestroy()
	{
		Object.Destroy(base.gameObject);
	}
}
