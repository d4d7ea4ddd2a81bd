/*
 * Plays an opening cinematic only when the game has never been played and the static flag is still
 * set. Otherwise it hides the environment and shows the loading objects straight away. The
 * cinematic is a timed coroutine of about 11 s: zombie sound, a switch to the civilian camera and
 * a scream, the sniper shot with the zombie's hit animation and a blood splat, camera reparenting,
 * the soldier's reload, and finally the same switch to loading.
 */
using System.Collections;
using UnityEngine;




public class IntroCinematics : MonoBehaviour
{
	public GameObject zombieCam,CivilianCam,PlayerCam;
	public Animator zombieAnimator,playerAnimator;
	public GameObject[] loadingscene;
	public GameObject env;
	public AudioSource CivilianScream,ZombieSound,SniperShot,Reload,MusicSource,SoldierSound;
	public AudioClip BGMusic,ZombieScream;

	/// <summary>
	/// This is static, so once the cinematic has started it stays false for the rest of the run and
	/// later Starts skip it.
	/// </summary>
	public static bool isFirstTime=true;
	void  Start ()
	{
		if(PreferenceManager.NumberOfTimesGameIsPlayed==0&&isFirstTime)
		{
			zombieCam.SetActive(true);
			StartCoroutine("RunningCinematic");
			isFirstTime=false;
		}
		else
		{
			env.SetActive(false);

			foreach(GameObject game in loadingscene)
			{
				game.SetActive(true);
			}
		}
	}

	void Update()
	{

	}

	IEnumerator RunningCinematic()
	{
		Methods.playSound(ZombieSound);
		yield return new WaitForSeconds(2);
		zombieCam.SetActive(false);
		CivilianCam.SetActive(true);
		Methods.playSound(CivilianScream);
		yield return new WaitForSeconds(3);
		//shoot sound of sniper
		Methods.playSound(SniperShot);
		//shot anim of zombie
		zombieAnimator.SetInteger("State",1);
		MusicSource.PlayOneShot (ZombieScream);
		yield return new WaitForSeconds(0.5f);
		// Disabling the AudioSource stops the scream that is still playing.
		CivilianScream.enabled=false;
		// The splat is placed 2 units above the zombie's pivot and parented to it so that it
		// follows the animation.
		BloodSplatScript bloodSplat = PoolHandler.Instance.CreateSplat(new Vector3(zombieAnimator.transform.position.x, zombieAnimator.transform.position.y + 2, zombieAnimator.transform.position.z));
		
		bloodSplat.transform.parent = zombieAnimator.transform;
		bloodSplat.gameObject.SetActive (true);
		bloodSplat.playSplat ();
		CivilianCam.transform.parent=zombieCam.transform.parent;

		MusicSource.PlayOneShot (BGMusic);
		yield return new WaitForSeconds(2);

		// Moving the camera under the player's parent before enabling its Animator makes the
		// animation play in that rig's space.
		CivilianCam.transform.parent=PlayerCam.transform.parent;
		CivilianCam.GetComponent<Animator>().enabled=true;
		yield return new WaitForSeconds(1);
		Methods.playSound(SoldierSound);
		yield return new WaitForSeconds(0.5f);
		playerAnimator.SetBool("Reload",true);
		Methods.playSound(Reload);
		yield return new WaitForSeconds(2);
		//after running cinematic start loading screen
		env.SetActive(false);
		foreach(GameObject game in loadingscene)
		{
			game.SetActive(true);
		}
	}
}
