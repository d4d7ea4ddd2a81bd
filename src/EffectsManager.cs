/*
 * Drives the storm effects around the player. AnimateEffects looks up the object tagged "Player",
 * spawns a sheet sprite and a light as children of that player's camera, both starting invisible,
 * then starts the lightning loop and shows the rain. The lightning loop runs forever. Each cycle
 * it re-toggles every lightning object, and when a player was found it plays a short random flash
 * plus a thunder sound. The flash coroutine reads and resets the same SheetInstance and
 * LightInstance fields that AnimateEffects set.
 */
using UnityEngine;
using System.Collections;

public class EffectsManager : MonoBehaviour {

	public static EffectsManager INSTANCE;

	public Transform Rain;
	public Transform[] Lightnings;

	public GameObject SheetReference;
	public GameObject LightReference;

	GameObject Player;
	GameObject PlayerCamera;

	GameObject SheetInstance;
	GameObject LightInstance;

	float MaxLight = 4;
	float MaxAlpha = 50;

	/// <summary>
	/// Looks up the first EffectsManager in the scene on the first call and caches it; it returns
	/// null when none exists.
	/// </summary>
	public static EffectsManager GetInstance()
	{
		if (INSTANCE == null)
		{
			INSTANCE = FindObjectOfType<EffectsManager>();
		}
		return INSTANCE;
	}
	
	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	/// <summary>
	/// Each call spawns another sheet and light and starts another lightning loop, so it is meant
	/// to be called once.
	/// </summary>
	public void AnimateEffects()
	{
		Player = GameObject.FindGameObjectWithTag ("Player");

		if (Player != null) 
		{
			PlayerCamera = Player.GetComponentInChildren<Camera>().gameObject;

			SheetInstance = Instantiate(SheetReference, PlayerCamera.transform.position, PlayerCamera.transform.rotation) as GameObject;
			SheetInstance.transform.parent = PlayerCamera.transform;
			// Moves the sheet 2 units along the camera's own forward axis so it sits in front of
			// the view.
			SheetInstance.transform.Translate(Vector3.forward * 2,Space.Self);

			LightInstance = Instantiate(LightReference, PlayerCamera.transform.position, PlayerCamera.transform.rotation) as GameObject;
			LightInstance.transform.parent = PlayerCamera.transform;

			SheetInstance.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
			LightInstance.GetComponent<Light>().intensity = 0;
		}

		AnimateLightning ();
		AnimateRain ();
	}

	void AnimateLightning()
	{
		StartCoroutine ("AnimateLightningRoutine");
	}

	IEnumerator AnimateLightningRoutine()
	{
		while (true) 
		{
			foreach(Transform lightning in Lightnings)
			{
				// Switching each object off and then on re-runs whatever it does when enabled,
				// once per cycle.
				lightning.gameObject.SetActive(false);
				lightning.gameObject.SetActive(true);
			}

			if(Player != null)
			{
				StartCoroutine("AnimateLit");
				if (SoundManager.GetInstance ()) 
				{
					SoundManager.GetInstance ().Play (SoundManager.Sound.THUNDER);
				}
			}

			// The integer overload excludes the maximum, so the wait is a whole 12 to 19 seconds.
			yield return new WaitForSeconds(Random.Range(12,20));	
		}
	}

	IEnumerator AnimateLit()
	{
		float time = 0;
		while (time <= 1) {
			float randomTime = Random.Range(0.01f,0.04f);
			// With MaxAlpha 50 this gives 25 to 50 out of 255, an alpha of about 0.10 to 0.20, and
			// a light intensity of about 0.39 to 0.78 after multiplying by MaxLight 4.
			float randomAlpha = Random.Range(MaxAlpha/2,MaxAlpha);
			randomAlpha /= 255;

			if(SheetInstance != null)
			{
				SheetInstance.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,randomAlpha);
			}
			if(LightInstance != null)
			{
				LightInstance.GetComponent<Light>().intensity = randomAlpha * MaxLight;
			}
			// The loop stops once the summed waits pass 1 second, so a flash lasts about a second
			// across 25 to 100 steps.
			time += randomTime;
			yield return new WaitForSeconds(randomTime);
		}

		if(SheetInstance != null)
		{
			SheetInstance.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		}
		if(LightInstance != null)
		{
			LightInstance.GetComponent<Light>().intensity = 0;
		}
	}

	void AnimateRain()
	{
		if (Player != null) 
		{
			// Keeps the rain's own height and centres it on the player's x and z.
			Rain.position = new Vector3(Player.transform.position.x, Rain.position.y, Player.transform.position.z);
		}
		Rain.gameObject.SetActive (true);
	}

}
