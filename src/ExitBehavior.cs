/*
 * Acts as an exit trigger whose reaction to an entering collider depends on _ExitType.
 * OnTriggerEnter first handles two cases open to any collider. A vehicle EnemyScript entering a
 * Disable exit stops every cached car's NavMeshAgent and raises OnGameOver. A "Player"-tagged
 * object on a CheckPoint exit completes the level. Anything else without a PrisonerBehaviour is
 * ignored; for the rest, the exit type decides whether the prisoner is hidden, the parent MoveCar
 * or HeliMovement is moved, effects play, and OnGameOver is raised or the level completes. The
 * tutorial car exit instead runs a camera zoom with delayed completion.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ExitBehavior : MonoBehaviour
{

	public GameObject personToActivate;
	public CameraPathAnimator UFOpathAnimatior;
	public GameObject Explosion;
	public Transform blastPos;
	public GameObject Bomb;
	public GameObject Heli_Cam;
	/// <summary>
	/// For CriminalExit, the number of bosses that vanish without ending the game; with 2, the
	/// third boss to arrive raises OnGameOver.
	/// </summary>
	public int No_of_criminals = 0;

	public AnimateTweenUsingPositionArray Glasses;
	public AnimateTweenUsingPositionArray thugLifeText;
	public AnimateTweenUsingPositionArray cigar;

	private GameObject mainCam;
	private Sniper3DGameplayTutorialManager tutorial;


	public ExitType _ExitType = ExitType.Disable;
	public enum ExitType
	{
		Disable,
		CarExit,
		SpaceShipExit,
		HeliExit,
		TriggerVehicals,
		TutorialExit,
		SuicideBomberExit,
		TutorialCarExit,
		CriminalExit,
		BombBlast,
		BoatExit,
		CiviliansEscape,
		CheckPoint,
		None
	};


	public float CashToGive = 1;

	/// <summary>
	/// The empty default delegate lets OnGameOver be raised when nobody has subscribed.
	/// </summary>
	public static event System.Action OnGameOver = delegate { };

	/// <summary>
	/// For CiviliansEscape, the number of civilians still expected at this exit.
	/// </summary>
	public int numOfCivilians = 0;
	private MoveCar[] carScripts;
	private GameObject HUDCam;
	/// <summary>
	/// Stays 1 in this class, so the zoom lerps use a rate of 2 * deltaTime.
	/// </summary>
	private float SloMoScale = 1f;
	/// <summary>
	/// Set by the tutorial car exit and hidden by delayLevelEnd eight seconds later.
	/// </summary>
	private GameObject ObjectToDisable;

	private GameObject enemy;

	private void OnEnable()
	{
	}

	private void DetachCamera()
	{
	}

	private void OnDisable()
	{
	}

	// Use this for initialization
	void Start()
	{
		tutorial = FindObjectOfType<Sniper3DGameplayTutorialManager>();
		// A snapshot of the MoveCar objects that exist at Start; cars created later are not
		// stopped or moved by this exit.
		carScripts = FindObjectsOfType<MoveCar>();
		mainCam = GameObject.FindGameObjectWithTag("MainCamera");
		HUDCam = GameObject.FindGameObjectWithTag("Hud");

	}

	// Update is called once per frame
	void Update()
	{

	}
	/// <summary>
	/// Runs for the tutorial car exit, and expects the parent to carry a MoveCar.
	/// </summary>
	IEnumerator delayLevelEnd()
	{
		yield return new WaitForSeconds(8f);
		ObjectToDisable.gameObject.SetActive(false);
		personToActivate.SetActive(true);
		transform.parent.GetComponent<MoveCar>().moveCar();
	}
	void OnTriggerEnter(Collider other)
	{
		bool isVehicle = other.GetComponent<EnemyScript>() && other.GetComponent<EnemyScript>().isVehical == true;
		if (isVehicle && _ExitType == ExitType.Disable)
		{
			// MoveCar only calls SetDestination while the agent is active and enabled, so turning
			// the agents off stops the cars from being steered.
			foreach (MoveCar car in carScripts)
				if (car.gameObject.GetComponent<UnityEngine.NavMeshAgent>())
					car.gameObject.GetComponent<UnityEngine.NavMeshAgent>().enabled = false;

			OnGameOver();
		}
		if (other.gameObject.tag.Equals("Player") && _ExitType == ExitType.CheckPoint)
		{
			if (SoundManager.GetInstance())
			{
				SoundManager.GetInstance().Play(SoundManager.Sound.CROWDCHEER);
				SoundManager.GetInstance().Play(SoundManager.Sound.COMPLETE);
			}
			Constants.kill_count_rocket++;
			FindObjectOfType<HudScript>().lvlComplete();
			FindObjectOfType<Sniper3DGameplayTutorialManager>().DisableAll();
		}

		// Every branch below needs a PrisonerBehaviour on the entering collider.
		if (other.GetComponent<PrisonerBehaviour>() == null)
			return;
		if (_ExitType == ExitType.Disable) //Normal Exit
		{
			other.gameObject.SetActive(false);
			OnGameOver();
		}
		else if (_ExitType == ExitType.CiviliansEscape)
		{
			// With 3 civilians, the first two hide and count down to 1; the next prisoner to
			// enter, civilian or not, sends the heli back and completes the level. A non-civilian
			// arriving while the count is above 1 changes nothing.
			if (numOfCivilians > 1 && other.GetComponent<EnemyScript>().isCivilian)
			{
				numOfCivilians--;
				other.gameObject.SetActive(false);
			}
			else if (numOfCivilians <= 1)
			{
				if (other.GetComponent<EnemyScript>().isCivilian)
					other.gameObject.SetActive(false);


				transform.parent.GetComponent<HeliMovement>().HeliFlyBack();
				FindObjectOfType<HudScript>().lvlComplete();
				Invoke("DetachCamera", 5f);
			}
		}
		else if (_ExitType == ExitType.HeliExit)
		{
			other.gameObject.SetActive(false);
			transform.parent.GetComponent<HeliMovement>().HeliFlyBack();
			OnGameOver();
			Invoke("DetachCamera", 5f);
		}
		else if (_ExitType == ExitType.TutorialCarExit && other.GetComponent<PrisonerBehaviour>().IsBoss)
		{
			ObjectToDisable = other.gameObject;
			enemy = other.gameObject;
			mainCam.GetComponent<MouseLook>().enabled = false;
			HUDCam.GetComponent<HudScript>().hudItems.SetActive(false);
			HUDCam.GetComponent<HudScript>().gameItems.SetActive(false);
			tutorial.Elimination.gameObject.SetActive(false);
			tutorial.SlowMO.gameObject.SetActive(false);
			tutorial.SlowMO.gameObject.SetActive(false);
			tutorial.DisableAll();
			var ropeEffect = GetComponentInChildren<AudioSource>();
			if (ropeEffect && SoundManager.GetInstance())
			{
				SoundManager.GetInstance().StopSound(SoundManager.Sound.BG_MUSIC2);
				ropeEffect.Play();
			}
			StartCoroutine("ForceZoom");
			StartCoroutine("delayLevelEnd");
			Invoke("lvlCompleteAfterDelay", 4f);
		}
		// This begins a second chain, so it is evaluated even when one of the branches above has
		// already run.
		if (_ExitType == ExitType.CarExit)
		{
			if (other.GetComponent<PrisonerBehaviour>().IsBoss)
			{
				other.gameObject.SetActive(false);
				transform.parent.GetComponent<MoveCar>().moveCar();
				OnGameOver();
			}
		}
		else if (_ExitType == ExitType.SpaceShipExit)
		{
			if (other.GetComponent<PrisonerBehaviour>().IsBoss)
			{
				other.gameObject.SetActive(false);
				personToActivate.gameObject.SetActive(true);
				UFOpathAnimatior.enabled = true;
				if (SoundManager.GetInstance() != null)
				{
					SoundManager.GetInstance().Play(SoundManager.Sound.ALIEN_TELEPORT);
				}
				OnGameOver();
			}

		}
		else if (_ExitType == ExitType.CriminalExit)
		{
			// Each boss hides and lowers the count until it reaches 0; after that, the next boss
			// hides and ends the game.
			if (No_of_criminals > 0)
			{
				if (other.GetComponent<PrisonerBehaviour>().IsBoss)
				{
					other.gameObject.SetActive(false);
					No_of_criminals--;
				}
			}
			else
			{
				if (other.GetComponent<PrisonerBehaviour>().IsBoss)
				{
					other.gameObject.SetActive(false);
					OnGameOver();
				}

			}

		}
		else if (_ExitType == ExitType.None)
		{
			// Any prisoner reaching a None exit ends the game at once.
			OnGameOver();

		}
		else if (_ExitType == ExitType.TriggerVehicals)
		{
			// Moves the parent car and every cached car, but does not raise OnGameOver.
			if (other.GetComponent<PrisonerBehaviour>().IsBoss)
			{
				other.gameObject.SetActive(false);
				transform.parent.GetComponent<MoveCar>().moveCar();
				foreach (MoveCar car in carScripts)
					car.moveCar();
			}

		}
		else if (_ExitType == ExitType.TutorialExit)
		{
			other.gameObject.SetActive(false);
			tutorial.Elimination.gameObject.SetActive(false);
			tutorial.SlowMO.gameObject.SetActive(false);
			tutorial.EnemyEscaped.gameObject.SetActive(true);
			tutorial.DisableAll();
			// The EnemyEscaped message stays up until lvlCompleteAfterDelay hides it 4 s later.
			Invoke("lvlCompleteAfterDelay", 4f);
			transform.parent.GetComponent<HeliMovement>().HeliFlyBack();
		}
		else if (_ExitType == ExitType.SuicideBomberExit)
		{
			if (other.GetComponent<PrisonerBehaviour>().IsBoss)
			{
				// The exit's collider is switched off half a second later; the explosion spawns
				// 0.5 units above the boss, who takes 100 damage.
				Invoke("doneColllision", 0.5f);
				GameObject explotionFX = (GameObject)Instantiate(Explosion, new Vector3(other.transform.position.x, other.transform.position.y + 0.5f, other.transform.position.z), Quaternion.identity);
				other.GetComponent<EnemyScript>().setDamage(100, (gameObject.transform.position));
				OnGameOver();
			}
		}
		else if (_ExitType == ExitType.BombBlast)
		{
			if (other.GetComponent<PrisonerBehaviour>().IsBoss)
			{
				// Unlike the suicide bomber, the blast appears at blastPos, and both the boss and
				// the bomb object are hidden.
				GameObject explotionFX = (GameObject)Instantiate(Explosion, blastPos.position, Quaternion.identity);
				other.gameObject.SetActive(false);
				Bomb.SetActive(false);
				OnGameOver();
			}
		}
		else if (_ExitType == ExitType.BoatExit)
		{
			other.gameObject.SetActive(false);
			transform.parent.GetComponent<HeliMovement>().moveBoat();
			OnGameOver();
		}
	}
	/// <summary>
	/// Turns the camera toward the enemy and lerps the FOV toward 9, so the first loop ends once it
	/// drops below 10, or earlier if the enemy is deactivated. Below 13, the activeInHierarchy
	/// check lets the glasses, cigar and text show only once. After 4 s, the FOV lerps toward
	/// startingFOV + 1; because a lerp only approaches its goal, aiming past the start is what lets
	/// the FOV actually reach it and end the loop.
	/// </summary>
	IEnumerator ForceZoom()
	{
		float startingFOV = mainCam.GetComponent<Camera>().fieldOfView;
		var ml = mainCam.GetComponent<MouseLook>();
		ml.LookAtEnemy(enemy);
		while (mainCam.GetComponent<Camera>().fieldOfView > 10 && enemy.activeInHierarchy)
		{
			if (mainCam.GetComponent<Camera>().fieldOfView < 13 && !Glasses.gameObject.activeInHierarchy)
			{
				Glasses.gameObject.SetActive(true);
				Glasses.MoveToPostion(0);
				cigar.gameObject.SetActive(true);
				cigar.MoveToPostion(0, timeTravel: 0.5f);
				thugLifeText.gameObject.SetActive(true);
				LeanTween.scale(thugLifeText.gameObject, new Vector3(0.01f, 0.01f, 0.01f), 2f);
			}

			mainCam.GetComponent<Camera>().fieldOfView = Mathf.Lerp(mainCam.GetComponent<Camera>().fieldOfView, 9, Time.deltaTime * SloMoScale * 2);
			yield return new WaitForEndOfFrame();

		}
		yield return new WaitForSeconds(4f);
		while (mainCam.GetComponent<Camera>().fieldOfView < startingFOV)
		{
			mainCam.GetComponent<Camera>().fieldOfView = Mathf.Lerp(mainCam.GetComponent<Camera>().fieldOfView, startingFOV + 1, Time.deltaTime * SloMoScale * 2);
			yield return new WaitForEndOfFrame();
		}
	}
	void doneColllision()
	{
		gameObject.GetComponent<Collider>().enabled = false;
	}
	void lvlCompleteAfterDelay()
	{
		tutorial.EnemyEscaped.gameObject.SetActive(false);
		FindObjectOfType<HudScript>().lvlComplete();
	}
}
