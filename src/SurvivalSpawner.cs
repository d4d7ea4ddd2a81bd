/*
 * Runs survival waves once Constants.BeginPressed is set, checking once per second. Each wave
 * spawns 1 + counter/2 random enemies near a spawn point, assigns each a random target, the
 * current health and the current speed, and starts its behaviour. Waves repeat every 15 s after
 * the first and every 25 s after that, until the game is over. Update separately raises health and
 * speed every 90 s, so only enemies spawned later get the stronger values.
 */
using UnityEngine;
using System.Collections;

public class SurvivalSpawner : MonoBehaviour {

	public GameObject[] EnemyPrefabs;

	public Transform[] Targets;
	public Transform[] SpawnPoints;

	private float MinHealth = 15;
	private float MaxHealth = 200;
	private float CurrentHealth;

	private float TimeInterval = 90;
	private float Timer;

	private float MinSpeed = 4;
	private float MaxSpeed = 6;
	private float CurrentSpeed;

	private int TotalIntervals = 10;

	IEnumerator Start()
	{
		while (!Constants.BeginPressed) 
		{
			yield return new WaitForSeconds(1);
		}

		CurrentSpeed = MinSpeed;
		CurrentHealth = MinHealth;
		StartCoroutine ("SpawningRoutine");
	}

	int counter=0;
	IEnumerator SpawningRoutine()
	{
		// The enemies remaining are those on the field and the wave to come, so a kill never leaves none.
		LMC.g_enemyUnitsRemaining += 1 + (counter/2);
		while(!Constants.isGameOver)
		{
			// Integer division gives wave sizes of 1, 1, 2, 2, 3 for counter values 0 through 4.
			for(int i=0;i<1+(counter/2);i++)
			{
				int randomVal = Random.Range(0,EnemyPrefabs.Length);
				int randomPosition = Random.Range(0,SpawnPoints.Length);
				
				// The spawn point cycles through the first four by wave, and the x and z offsets
				// are uniform between -15 and 15.
				GameObject enemyUnit = Instantiate (EnemyPrefabs [randomVal], new Vector3 (SpawnPoints [counter%4].position.x + (Random.Range(0.0f, 30.0f) - 15f), SpawnPoints [counter%4].position.y, SpawnPoints [counter%4].position.z + (Random.Range(0.0f, 30.0f) - 15f)), Quaternion.identity) as GameObject;
				enemyUnit.transform.parent = transform;
				EnemySoldierScript enemy = enemyUnit.GetComponent<EnemySoldierScript> ();
				enemy.target = Targets[randomPosition].gameObject;
				enemy.MAX_HEALTH = CurrentHealth;
				enemy.GetComponent<NavMeshAgent>().speed = CurrentSpeed;
				StartCoroutine(enemy.StartBehaviour ());
			}
			counter++;
			// After counter advances, this adds the size of the next wave, matching the next
			// loop's count.
			LMC.g_enemyUnitsRemaining += 1 + (counter/2);
			if(counter==1)
			{
				yield return new WaitForSeconds(15);
			}
			else
			{
				yield return new WaitForSeconds(25);
			}
		}
	}

	void Update()
	{
		Timer += Time.deltaTime;

		if (Timer > TimeInterval) 
		{
			Timer = 0;
			// Each step adds (200-15)/10 = 18.5 health and (6-4)/10 = 0.2 speed, so both reach
			// their maximum after 10 steps, which is 900 s.
			CurrentHealth += (MaxHealth - MinHealth) / TotalIntervals;
			CurrentSpeed += (MaxSpeed - MinSpeed) / TotalIntervals;
			CurrentHealth = Mathf.Clamp(CurrentHealth, MinHealth, MaxHealth);
			CurrentSpeed = Mathf.Clamp(CurrentSpeed, MinSpeed, MaxSpeed);
		}
	}
}
