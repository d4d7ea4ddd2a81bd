/*
 * A pooled bomb falls along its local down axis until it is near a given height. It then hides its
 * mesh, turns on the particle collider and emission, plays a sound and goes back to the pool after
 * RECYCLE_TIME. dropBomb must be called after each spawn, because it resets the visible state
 * before the fall starts.
 */
using UnityEngine;
using System.Collections;

	public class AirStrikeBomb : MonoBehaviour {

		private const float RECYCLE_TIME = 1.5f;

		public ParticleEmitter particles;
	
		private float playerY, diff;
		private float speed = 30;

		void Start(){
		}
	
		void Update(){
		}
	
		void onSpawn() {
			GetComponent<Renderer>().enabled = true;
			particles.emit = false;
			particles.GetComponent<Collider>().enabled = false;
		}
	
		public void dropBomb(float pY){
			onSpawn ();
			playerY = pY;
			StartCoroutine ("drop");
		}

		IEnumerator drop(){
		
			while (true) {
				yield return new WaitForEndOfFrame();
				diff = Mathf.Abs(transform.position.y - playerY);
				transform.Translate(0, -(speed * Time.deltaTime), 0);
				// The bomb explodes once it is within half a unit of the target height: falling
				// past 10.4 toward 10 triggers it.
				if(diff <=0.5f){
					StopCoroutine("drop");
					playExplosion ();
				}
				yield return Methods._sync(this);
			}
		}

		void playExplosion(){

			Methods.playSound (GetComponent<AudioSource> ());
			GetComponent<Renderer>().enabled = false;
			particles.GetComponent<Collider>().enabled = true;
			particles.emit = true;
			StartCoroutine ("recycleBomb");
		
		}
		IEnumerator recycleBomb(){
			yield return new WaitForSeconds(RECYCLE_TIME);
			this.Recycle();
		}
	}
