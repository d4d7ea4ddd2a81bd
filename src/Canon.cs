/*
 * Fires pooled bullets from a chosen transform, either straight ahead or homing on a tagged
 * target. setFire must supply that transform before any shot. Player cannons fire once after
 * startDelay through Invoke, while others loop every rateOfFire seconds until stopCPUFire. On
 * Start, a player cannon takes its damage from the saved gun attack.
 */
using UnityEngine;
using System.Collections;
	public class Canon : MonoBehaviour {
	
		public Bullet bulletPrefab;
		public Constants.Bullet_Pattern mBulletPattern;		
		public bool isTriggerOn;
		private Transform BulletTransform;
		public float mBulletDamage;
		public bool isFiredByPlayer = true;
		public float rateOfFire = 0.25f;
		public float angleOfFire = 90f;
		public int numberOfBullets = 2;
		public float bulletSpeed = 10;
		public float startDelay = 1.0f;
		public float followShotTolerance = 2;
		public bool isPlayerBullet = true;
		private bool isFiring;

		void Start () {
			if (isFiredByPlayer) {
				setBulletDmaage();
			}
		
			if (isTriggerOn) {
				triggerOn();
			}
			ObjectPool.CreatePool<Bullet>(bulletPrefab);
		}
	
		void Update () {
		}
	
		public void triggerOn(){
			isTriggerOn = true;
			if (!isFiring) {
				isFiring = true;	
			}
		}
		public void triggerOff(){
			isTriggerOn = false;
		}
		public void setFire(Transform posTransform){
			BulletTransform = posTransform;
			if (isFiredByPlayer) {
				Invoke ("Fire",startDelay);
			} else {
				StartCoroutine ("continuousFire",startDelay);
			}
		
		}

		public void stopCPUFire(){
			StopCoroutine ("continuousFire");
		}
	
		void Fire () {
			if(!gameObject.activeSelf){
				return;
			}
			// A pattern other than STRAIGHT or FOLLOW fires nothing.
			switch(mBulletPattern){
				case Constants.Bullet_Pattern.STRAIGHT:
				straightFire();
				break;
				case Constants.Bullet_Pattern.FOLLOW:
				followFire();
				break;
			}

			// Once the trigger is off, isFiring is cleared, so a later triggerOn sets it again.
			if(isTriggerOn){
			
			}else{
				isFiring = false;
			}

	
		}

		IEnumerator continuousFire(float delay){
			yield return new WaitForSeconds (delay);
			while (true) {
				Fire();
				yield return new WaitForSeconds (rateOfFire);
			}
		}
	
		void straightFire(){
			Bullet llBullet = getBullet ();
			llBullet.shootSpeed = bulletSpeed;
			llBullet.fire();
		}
	
		void followFire(){
			GameObject target;
			if (isFiredByPlayer) {
				// Player shots home on an object tagged enemy and are skipped when none exists,
				// while CPU shots aim at the object tagged Player.
				target = GameObject.FindGameObjectWithTag("enemy");
				if(target == null){
					return;
				}
			} else {
				target = GameObject.FindGameObjectWithTag("Player").gameObject;
			}
			Bullet llBullet = getBullet();
			llBullet.shootSpeed = bulletSpeed;
			llBullet.startFollowShot(target,bulletSpeed,followShotTolerance);
		}
	
		Bullet getBullet () {
			// Bullets spawn at the stored fire transform, so setFire must have run first. onSpawn
			// passes the side and the damage.
			Bullet llBullet = bulletPrefab.Spawn(BulletTransform.position, BulletTransform.rotation);
			llBullet.onSpawn (isPlayerBullet, mBulletDamage);
		
			return llBullet;
		}
	
		void setBulletDmaage () {
			mBulletDamage = PreferenceManager.getAirGunAttack (Constants.currentSelectedGunAttack);
		}
	}
