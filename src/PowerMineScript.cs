/*
 * Plants rings of pooled mines around the player. mineInit reads the mines level to choose 1, 3 or
 * 5 rows of 15 slots. deployMines fills each free slot and marks it in minesStatus, and the
 * OnMineRecycled event clears a slot when its mine recycles. Each outer row sits 3 units farther
 * out and deals 6 more base damage. resetPower simple-recycles the active mines and rebuilds this
 * state.
 */
using UnityEngine;
using System.Collections.Generic;

public class PowerMineScript : MonoBehaviour {

	private const int TOTAL_MINES = 15;
	private const float MINE_DEFAULT_RADIUS = 10f;
	private const float MINE_POS_STEP = 3f;
	private const float BASE_MINE_DAMAGE = 12f;
	private const float MINE_DAMAGE_STEP = 6f;

	public MineItemScript minePrefab;
	public GameObject player;

	int minePowerLevel;
	int rows;
	bool[,] minesStatus;
    float angleStep;
	float mpX;
	float mpZ;


	List <MineItemScript> plantedMinesList;
	float MINE_RADIUS = MINE_DEFAULT_RADIUS;

	void  OnEnable () {
		MineItemScript.OnMineRecycled += onMineDestroyed;
	}
	void  OnDisable () {
		MineItemScript.OnMineRecycled -= onMineDestroyed;
	}

	// Use this for initialization
	void Start () {
		mineInit ();
		// The pool is sized from rows, so mineInit has to run first.
		ObjectPool.CreatePool<MineItemScript> (minePrefab, rows * TOTAL_MINES);
	}

	public void deployMines () {
		float angle = 0f;
		float rad;

		Vector3 origin = player.transform.position;

		MINE_RADIUS = MINE_DEFAULT_RADIUS;
		float Damage = BASE_MINE_DAMAGE;

		for (int i=0; i<rows; i++) {
			for (int j=0;j<TOTAL_MINES;j++) {
				// Occupied slots are skipped, but the angle still advances, so refilled mines
				// return to their original places.
				if(!minesStatus[i,j]){
					minesStatus[i,j] = true;
					rad = angle*Mathf.Deg2Rad;
					mpX = origin.x + MINE_RADIUS * Mathf.Cos (rad);
					mpZ = origin.z + MINE_RADIUS * Mathf.Sin (rad);
					
					Vector3 targetPos = new Vector3 (mpX, origin.y, mpZ);
						MineItemScript mineObj = ObjectPool.Spawn<MineItemScript> (minePrefab);
						// Worked damage: row 0 gets 12 plus the level, row 1 gets 18 plus it, and
						// row 2 gets 24 plus it.
						mineObj.onSpawn (i, j, Damage + minePowerLevel, targetPos);
						plantedMinesList.Add (mineObj);
				}
				angle += angleStep;
			}
			Damage += MINE_DAMAGE_STEP;
			// Fifteen steps of 24 degrees make a full turn, so only this half step staggers each
			// ring.
			angle += angleStep / 2; //2nd row offsetted slightly
			MINE_RADIUS += MINE_POS_STEP;
		}
	}

	public void resetPower () {
		for(int i=0;i< plantedMinesList.Count;i++){
		if(plantedMinesList[i].gameObject != null && plantedMinesList[i].gameObject.activeSelf){
				Debug.Log("simple recycle");
			plantedMinesList[i].onSimpleRecycle();
			}
		}
		mineInit();
	}

	void mineInit () {
		plantedMinesList = new List<MineItemScript>();
		minePowerLevel = PreferenceManager.getMinesLevel ();
		if (minePowerLevel >= Constants.LV_AIRSTRIKE_3) {
						rows = 5;
				} else if (minePowerLevel >= Constants.LV_AIRSTRIKE_2) {
						rows = 3;
				} else {
						rows = 1;
				}
		minesStatus = new bool[rows, TOTAL_MINES];
		// Fifteen slots give 24 degrees between neighbours.
		angleStep = 360f / TOTAL_MINES;
	}

	void onMineDestroyed (int row, int col) {
		minesStatus[row,col] = false;
	}

}
