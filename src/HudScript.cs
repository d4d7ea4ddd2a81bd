/*
 * Drives the mission HUD from game events. While enabled it listens for game over, exit,
 * civilian-kill, enemy-kill and dummy-hit events, refreshing the health bar and enemy count and
 * ending the mission. Every ending goes through showResult, which the missionOver flag lets run
 * only once, so a failure arriving after a win, or the reverse, is ignored. Pausing goes through
 * Methods, which sets the time scale to zero. Zoom and slow motion are handed to the MouseLook
 * found at Start.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// The in-mission HUD: health and breath bars, pause, zoom, banners, sticky fire button, squad
/// buttons, and the end of the mission (it shows the inactive LevelWinFail on a win or a failure).
/// </summary>
public class HudScript : MonoBehaviour
{
	private const float BANNER_TIME = 1.5f;
	private const float WIN_DELAY = 2f;

	public GameObject hudItems;
	public GameObject gameItems;
	public GameObject TutorialPanel;
	public GameObject pausePanel;
	public GameObject missionDetailDialog;
	public GameObject levelWinFail;

	public Image healthBar;
	public Image BreatherBar;
	public Text enemiesLeft;

	public GameObject headShotBanner;
	public GameObject distanceShotBanner;
	public GameObject civilianWarning;

	public Image stickyButton;
	public Sprite stickyPressedSprite;
	public Sprite stickyUpSprite;

	public GameObject sloMoButton;

	public Transform scope;
	public float recoilOffset = 20f;
	public float recoilTime = 0.2f;

	public RectTransform[] _squadButtons;

	private MouseLook controlScript;
	private Vector3 scopeRestPosition;
	private bool missionOver;

	void Awake()
	{
		Constants.Current_Scene = Constants.Android_Scene.GAMEPLAY;
	}

	/// <summary>
	/// These events are accessed through their types, so each subscription here has a matching
	/// removal in OnDisable; without it they would keep calling this HUD after it is gone.
	/// </summary>
	void OnEnable()
	{
		PlayerScript.OnGameOver += onMissionFailed;
		ExitBehavior.OnGameOver += onMissionFailed;
		EnemyScript.OnCivilianKilled += onMissionFailed;
		EnemyScript.OnEnemyKilled += onEnemyKilled;
		FiringRangeDummy.OnDummyHit += updateHUD;
	}

	void OnDisable()
	{
		PlayerScript.OnGameOver -= onMissionFailed;
		ExitBehavior.OnGameOver -= onMissionFailed;
		EnemyScript.OnCivilianKilled -= onMissionFailed;
		EnemyScript.OnEnemyKilled -= onEnemyKilled;
		FiringRangeDummy.OnDummyHit -= updateHUD;
	}

	void Start()
	{
		controlScript = FindObjectOfType<MouseLook>();
		if (scope)
		{
			// Recoil moves the scope away from this stored rest position and always puts it back
			// there.
			scopeRestPosition = scope.localPosition;
		}
		updateHUD();
	}

	void Update()
	{
		// The pause panel's own Resume (PauseScript) only resumes the game; the panel follows.
		if (pausePanel && pausePanel.activeSelf && !Methods.isPaused())
		{
			pausePanel.SetActive(false);
		}
	}

	public void updateHUD()
	{
		updateHealthBar();
		if (enemiesLeft)
		{
			enemiesLeft.text = LMC.g_enemyUnitsRemaining.ToString();
		}
	}

	public void updateHealthBar()
	{
		if (healthBar)
		{
			healthBar.fillAmount = HealthManager.HealthPercentage;
		}
	}

	public void ToggleZoom()
	{
		// The zoom state is read from MouseLook rather than kept here, so the HUD follows the
		// camera's own state.
		if (controlScript.isZoomed)
		{
			controlScript.setPlayerAndGunPositionInZoomOutMode();
			scope.gameObject.SetActive(false);
		}
		else
		{
			scope.gameObject.SetActive(true);
			controlScript.ZoomIn();
		}
	}

	public void RecoilScope()
	{
		if (scope && scope.gameObject.activeInHierarchy)
		{
			// Only coroutines started by name can be stopped by name, so both lines use the string
			// form. Restarting makes rapid shots reset the kick instead of stacking it.
			StopCoroutine("recoil");
			StartCoroutine("recoil");
		}
	}

	IEnumerator recoil()
	{
		float t = 0;
		while (t < recoilTime)
		{
			// The kick eases back linearly. With recoilOffset 20 and recoilTime 0.2, the scope
			// sits 20 up at t=0 and 10 up at t=0.1.
			scope.localPosition = scopeRestPosition + Vector3.up * recoilOffset * (1 - t / recoilTime);
			// Unscaled time lets the kick finish even in slow motion or while timeScale is 0.
			t += Time.unscaledDeltaTime;
			yield return null;
		}
		scope.localPosition = scopeRestPosition;
	}

	public void setStickyPressedSprite()
	{
		stickyButton.sprite = stickyPressedSprite;
	}

	public void setStickyUpSprite()
	{
		stickyButton.sprite = stickyUpSprite;
	}

	public void ShowHeadShot()
	{
		StartCoroutine(showBanner(headShotBanner));
	}

	public void ShowDistanceShot()
	{
		StartCoroutine(showBanner(distanceShotBanner));
	}

	IEnumerator showBanner(GameObject banner)
	{
		banner.SetActive(true);
		// WaitForSeconds counts scaled time, so a banner shown while paused stays up until the
		// game resumes.
		yield return new WaitForSeconds(BANNER_TIME);
		banner.SetActive(false);
	}

	public void ShowCivilianWarning(bool show)
	{
		civilianWarning.SetActive(show);
	}

	public void ShowMissionDetailDialog(bool show)
	{
		missionDetailDialog.SetActive(show);
	}

	public void OnSloMoPressed()
	{
		sloMoButton.SetActive(false);
		controlScript.StartSloMo();
	}

	public void AllowSloMo()
	{
		sloMoButton.SetActive(true);
	}

	public void OnPausePressed()
	{
		// The guard keeps a second press from pausing again while already paused.
		if (!Methods.isPaused())
		{
			Methods.pauseGame();
			onPause();
		}
	}

	public void OnResumePressed()
	{
		onPauseNo();
	}

	public void onPause()
	{
		pausePanel.SetActive(true);
	}

	public void onPauseNo()
	{
		pausePanel.SetActive(false);
		Methods.resumeGame();
	}

	public void lvlComplete()
	{
		showResult(false);
	}

	void onMissionFailed()
	{
		showResult(true);
	}

	void onEnemyKilled()
	{
		updateHUD();
		// The check uses less than one, so a count that has dropped below zero also wins.
		// missionOver stops a later kill from starting a second win wait.
		if (LMC.g_enemyUnitsRemaining < 1 && !missionOver)
		{
			StartCoroutine(winAfterKillShot());
		}
	}

	IEnumerator winAfterKillShot()
	{
		yield return null;
		// The win waits while Constants.DontPause is set, then WIN_DELAY seconds in scaled time,
		// so a pause also holds it back.
		while (Constants.DontPause)
		{
			yield return null;
		}
		yield return new WaitForSeconds(WIN_DELAY);
		lvlComplete();
	}

	void showResult(bool failed)
	{
		if (missionOver)
		{
			return;
		}
		missionOver = true;
		// A win writes false and a failure true, so the flag always reflects this mission's
		// result.
		Constants.isGameOver = failed;
		LMC.gameplayOver = true;
		civilianWarning.SetActive(false);
		levelWinFail.SetActive(true);
	}
}
