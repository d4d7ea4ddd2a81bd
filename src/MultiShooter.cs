/*
 * Spawns a beam effect from this object's position. The Shot1 prefab gets this object's BeamParam
 * and a BeamLine target, a scaled and tilted Wave prefab takes the beam colour, and a hit effect
 * appears at the target when one is used. Start finds the object tagged LaserTarget unless a
 * target is already set or DontUseTarget is true.
 */
using UnityEngine;

public class MultiShooter : MonoBehaviour 
{
	public GameObject Shot1;
	public GameObject Shot2;
	public GameObject Wave;

	public bool DontUseTarget;
	GameObject NowShot;

	public Transform target;

	public GameObject HitEffect;

	public BeamParam bp;

	// Use this for initialization
	void Start () 
	{
		NowShot = null;

		if(target == null && DontUseTarget == false)
		{
			target = GameObject.FindGameObjectWithTag("LaserTarget").transform;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public void ShootEffect()
	{
		GameObject TmpShot;
		TmpShot = (GameObject)Instantiate(Shot1, transform.position, transform.rotation);
		TmpShot.GetComponent<BeamParam>().SetBeamParam(GetComponent<BeamParam>());
		// Caching bp before Impact runs lets the hit effect receive the same beam parameters.
		bp = GetComponent<BeamParam>();
		if(DontUseTarget == false)
		{
			TmpShot.GetComponentInChildren<BeamLine>().targetTrans = target;
		}
		else
		{
			TmpShot.GetComponentInChildren<BeamLine>().targetTrans = null;
		}

		GameObject TmpWave;
		TmpWave = (GameObject)Instantiate(Wave, transform.position, transform.rotation);

		TmpWave.transform.localScale *= 0.25f;
		TmpWave.transform.Rotate(Vector3.left,90f); 
		TmpWave.GetComponent<BeamWave>().col = GetComponent<BeamParam>().BeamColor;

		// With DontUseTarget, the beam line gets no target and no hit effect is spawned.
		if(DontUseTarget == false)Impact(target.position);

		if (SoundManager.GetInstance() != null)
		{
			SoundManager.GetInstance().Play(SoundManager.Sound.ALIEN_FIRELONG);
		}
	}

	private void Impact(Vector3 pos)
	{
		if (HitEffect == null) return;
		GameObject gameObj = (GameObject)Instantiate(HitEffect, pos, transform.rotation);
		if (bp)gameObj.GetComponent<BeamParam>().SetBeamParam(bp);
	} 
}
