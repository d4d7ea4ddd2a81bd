/*
 * After fire, the rocket climbs at a fixed -60 degree x rotation for fireTime seconds. It then
 * turns once toward the target's position at that moment and flies straight on forever. getDamage
 * returns the damage passed to fire.
 */
using UnityEngine;

public class ShipRocketScript : MonoBehaviour {

	public float movementSpeed;

	private int damage;

	private Transform targetTransform;

	private float timer;

	private float fireTime = 3;

	public void fire(int pDamage,Transform target){
		damage = pDamage;
		targetTransform = target;
		transform.eulerAngles = new Vector3 (-60, 0, 0);
		StartCoroutine(goUpCoroutine ());
	}

	public int getDamage(){
		return damage;
	}

	System.Collections.IEnumerator goUpCoroutine(){

		while(timer <= fireTime){
			yield return new WaitForEndOfFrame();
			transform.position += transform.forward * movementSpeed * Time.deltaTime;
			timer += Time.deltaTime;
			yield return Methods._sync(this);
		}

		// The reset lets a later fire climb for the full time again.
		timer = 0;
		transform.LookAt (targetTransform.position);

		while (true) {
			yield return new WaitForEndOfFrame();
			transform.position += transform.forward * movementSpeed * Time.deltaTime;
			yield return Methods._sync(this);
		}
	}
}
