/*
 * A jet flies along its forward axis from its starting position toward the player. When its z
 * distance to the player is small enough, it spawns a spread of pooled bombs, each falling to the
 * player's height. launchStrike resets the jet and rereads the upgrade level before the flight
 * starts. Five seconds after the drop, the flight stops, OnAirstrikeComplete fires and the jet is
 * hidden. setPowerDetails picks the bomb count and writes the shared airstrike damage.
 */
using UnityEngine;
using System.Collections;
using System;


	public class AirStrikeScript : MonoBehaviour {

		public static event Action OnAirstrikeComplete;

		//Drop bomb at up to 15 degree angle in either direction.
		private const float MAX_THROW_ANGLE = 15f;
		//Drop bomb when jet reaches this much distance close to player, or one frame's flight where that is more.
		private const float DROP_BOMB_DISTANCE = 0.2f;
		private const float ROTATION_SPEED = 100f;
	
		public GameObject player, jet;
		public AirStrikeBomb bombPrefab;

		private float distance;
	
		private int mAirStrikeLevel, mTotalBombs;
		private bool bombsDropped;
		private Vector3 startingPos;


		public AudioSource jetSound;
		public AudioSource launchSound;
	
		public float SPEED= 100.0f;

		void Start(){
			setPowerDetails ();
			ObjectPool.CreatePool<AirStrikeBomb>(bombPrefab, mTotalBombs);
		}
	
		public void launchStrike(){
			resetPowerSettings ();	
			StartCoroutine ("moveJets");
			Methods.playSound (jetSound);
		}

		public void resetPowerSettings(){
			bombsDropped =  false;
			jet.SetActive (true);
			jet.transform.position = startingPos;
			jet.transform.LookAt(player.transform.position);
			// Only yaw and roll are kept, so the jet flies level instead of pitching toward the
			// player.
			jet.transform.eulerAngles = new Vector3 (0, jet.transform.eulerAngles.y, jet.transform.eulerAngles.z);
			setPowerDetails ();
		}

		IEnumerator moveJets(){
			while (true) {
				yield return new WaitForEndOfFrame();
				distance = jet.transform.position.z - player.transform.position.z;
				// The threshold grows with each frame's travel so a fast jet cannot skip past the
				// player: at SPEED 100 and 0.016 s frames it is 1.6 units. bombsDropped limits the
				// drop to once per strike.
				if(Mathf.Abs(distance)< Mathf.Max(DROP_BOMB_DISTANCE, SPEED * Time.deltaTime) && !bombsDropped){
					Methods.playSound (launchSound);
					bombsDropped = true;
				
					for(int i =0;i < mTotalBombs; i++ ){
						// Range(0,100) returns 0 to 99, so 49 of the 100 values pick -1.
						float zSign = UnityEngine.Random.Range(0,100) > 50 ? -1 : 1; //Unpredictable
						float xSign = UnityEngine.Random.Range(0,100) > 50 ? -1 : 1;
						AirStrikeBomb bomb = bombPrefab.Spawn(jet.transform.position, Quaternion.Euler(xSign * UnityEngine.Random.Range(0.0f,MAX_THROW_ANGLE),0,zSign * UnityEngine.Random.Range(0.0f,MAX_THROW_ANGLE)));
						bomb.dropBomb (player.transform.position.y);
					}
					StartCoroutine("recycleSelf");
				}
			
				jet.transform.position += jet.transform.forward * SPEED * Time.deltaTime;
				yield return Methods._sync(this);
			}
		}

		IEnumerator recycleSelf(){
			yield return new WaitForSeconds(5f);
			StopCoroutine ("moveJets");
			if (OnAirstrikeComplete != null) {
				OnAirstrikeComplete ();	
			} 
			jet.SetActive (false);
		}

		public void setPowerDetails()
		{
			startingPos = jet.transform.position;
			mAirStrikeLevel = PreferenceManager.getAirStrikeLevel ();
			if (mAirStrikeLevel >= Constants.LV_AIRSTRIKE_3) {
				mTotalBombs = 18;
			} else if (mAirStrikeLevel >= Constants.LV_AIRSTRIKE_2) {
				mTotalBombs = 14;
			} else {
				mTotalBombs = 10;
			}
			// Damage rises by 5 per level, so level 4 gives 30 + 20 = 50.
			Constants.AIRSTRIKE_DAMAGE = 30 + (mAirStrikeLevel * 5);	
		}
	}
