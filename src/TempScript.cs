using UnityEngine;

	public class TempScript : MonoBehaviour {

		void Start () {
			
			// Creates a level manager with 50 and runs an empty loop up to its enemy count.
			AsLevelManager asLevelManager = new AsLevelManager (50);

			for (int currentLevel = 1; currentLevel < asLevelManager.getTotalEnemies (); currentLevel++) {
			}
		}
	}
