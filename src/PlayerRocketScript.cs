/*
 * Homing rocket: fire stores the damage, sets the starting pitch and targets the first object
 * tagged "enemy". Each frame it turns toward the target by rotationSpeed times deltaTime with
 * Slerp and moves forward by movementSpeed times deltaTime.
 */
using UnityEngine;
using System.Collections;

public class PlayerRocketScript : MonoBehaviour {

	public float movementSpeed;
	public float rotationSpeed;
	private float fireTime = 3;
	private int damage;
	private GameObject target;
	private float timer;

	public void fire(int pDamage, float startAngle)
	{
		damage = pDamage;
		transform.eulerAngles = new Vector3 (startAngle, 0, 0);
		target = getEnemy ();
		StartCoroutine (fireCoroutine ());
	}

	public GameObject getEnemy()
	{
		return GameObject.FindGameObjectWithTag ("enemy");
	}


	public int getDamage()
	{
		return damage;
	}
	IEnumerator fireCoroutine()
	{
		while (true)
		{
			yield return new WaitForEndOfFrame();
			// A destroyed or inactive target is replaced by another tagged enemy; when none is
			// left, the rocket goes back to its pool and the loop ends.
			if(target == null || !target.activeSelf)
			{
				target = getEnemy();
				if(target == null)
				{
					this.Recycle();
					yield break;
				}
			}
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation (target.transform.position - transform.position), rotationSpeed * Time.deltaTime);
			transform.position += transform.forward * movementSpeed * Time.deltaTime;
			yield return Methods._sync(this);
		}
	}
}
