/*
 * A pooled mine. onSpawn places it, stores its grid slot and damage, and shows it. Both recycle
 * paths hide it, wait, raise OnMineRecycled with that slot, stop the particles, then hand it back
 * through Recycle.
 */
using UnityEngine;
using System.Collections;

public class MineItemScript : MonoBehaviour {

	/// <summary>
	/// Raised with the mine's row and column before it is recycled, so a listener can mark that
	/// slot free again.
	/// </summary>
	public static event System.Action<int,int> OnMineRecycled;
	public ParticleEmitter particles;
	private int row;
	private int col;

	private float damage;
	private float recycleWait;

	public void onSpawn (int pRow, int pCol, float pDamage, Vector3 pos){
		transform.position = pos;
		row = pRow;
		col = pCol;
		damage = pDamage;
		name = "Mine";
		GetComponent<Renderer> ().enabled = true;
		GetComponent<Collider> ().enabled = true;
	}

	public void onRecycle(){
		GetComponent<Renderer> ().enabled = false;
		GetComponent<Collider> ().enabled = false;
		particles.emit = true;
		// The 1.5 s wait lets the particle burst play before the slot is reported and the item
		// recycled.
		recycleWait = 1.5f;
		StartCoroutine ("disableItem");
	}

	public void onSimpleRecycle(){
		// No wait and no particles, so the slot is reported on the coroutine's first resume.
		recycleWait = 0f;
		StartCoroutine ("disableItem");
	}

	IEnumerator disableItem(){
		yield return new WaitForSeconds(recycleWait);
		if(OnMineRecycled != null)
			OnMineRecycled(row,col);
		particles.emit = false;
		this.Recycle<MineItemScript> ();
	}

	public float Damage {
		get {
			return damage;
		}	
		set {
			damage = value;
		}

	}
}
