/*
 * While the player is alive, fires a pooled ship rocket from the muzzle every fireRate seconds
 * toward the player's transform, with a sound and a muzzle flash that shrinks to zero over 1
 * second.
 */
using UnityEngine;
using System.Collections;

public class ShipFireScript : MonoBehaviour {

    public GameObject Muzzle;
	public float fireRate;
	public int damage;
	public AudioSource fireSound;
	private PlayerScript player;
	private Vector3 MuzzleScale;

	void Awake ()
	{
        player = Methods.getPlayer().GetComponent<PlayerScript>();
        // The original scale is saved so each flash restarts from full size.
        MuzzleScale = Muzzle.transform.localScale;
	}
	
	public void startFiring()
	{
		// Started by string name so stopFiring can stop it by the same name; a second start runs
		// two loops at once.
		StartCoroutine ("fireRoutine");
	}
	
	public void stopFiring()
	{
		StopCoroutine ("fireRoutine");
	}
	
	IEnumerator fireRoutine()
	{
		while (!player.isPlayerDead()) {
			animateMuzzle();
			Methods.playSound(fireSound);
			ShipRocketScript shipRocket = PoolHandler.Instance.getShipRocket (Muzzle.transform.position);
			shipRocket.fire (damage, player.transform);
			yield return new WaitForSeconds (fireRate);
		}
	}

	private void animateMuzzle()
	{
		Muzzle.SetActive (true);
		
		Muzzle.transform.localScale = MuzzleScale;
		
		LeanTween.scale (Muzzle, Vector3.zero, 1).setOnComplete (onMuzzleComplete);
	}

	private void onMuzzleComplete()
	{
		Muzzle.SetActive (false);
	}
}
