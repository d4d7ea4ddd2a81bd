/*
 * Flies straight along its forward axis at movementSpeed per second once fired; the loop has no
 * exit of its own. getDamage returns the damage stored by fire.
 */
using UnityEngine;
using System.Collections;

public class RocketScript : MonoBehaviour {
	
	public float movementSpeed;
	private int damage;
	
	public void fire(int pDamage)
	{
		damage = pDamage;
		StartCoroutine (straightFire ());
	}
	
	public int getDamage()
	{
		return damage;
	}
	
	IEnumerator straightFire()
	{
		while (true) 
		{
			yield return new WaitForEndOfFrame();
			transform.position += transform.forward * movementSpeed * Time.deltaTime;
			yield return Methods._sync(this);
		}
	}
}
