/*
 * Tracks the player's health, incoming hits, shield, HUD visibility and scope zoom. setDamage
 * routes damage through HealthManager, while DamageHealth works on the local playerCurrentHealth;
 * either one can trigger game over. Game over sets isDead, sets LMC.gameplayOver, hides the guns
 * and the animator object, and raises OnGameOver. The shield blocks setDamage for a time based on
 * a preference level plus five seconds and raises OnShieldDisaled when it ends. Showing the guns
 * re-enables the HUD, the fire control and the timer.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PlayerScript : MonoBehaviour
{
	private const float DEATH_TWEEN_TIME = 1f;

	private const float SHIELD_OFFSET_TIME = 5f;

	private const float SHIELD_TWEEN_TIME = 2f;

	private const float MAX_HEALTH = 100f;

	public Timer timer;

	public HudScript hudScript;

	public bool immortal;

	public GameObject guns;

	public MouseLook controlScript;

	public GameObject shield;

	public GameObject HUDItems;

	public GameObject GameItems;

	public float dirNum;

	public bool isHit;

	public AudioSource completeSound;

	private RocketScript hitBullet;

	public Vector3 zoomIn;

	public Vector3 zoomOut;

	public GameObject gunWithHands;

	private bool isDead;

	public Transform movTransform;

	private Vector3 startLocalPos;

	private float shieldTime = 5f;

	private NavMeshAgent self;

	private Animator _anim;

	private bool isShieldEnabled;

	public tk2dSpriteAnimator BloodSplat;

	public CheckPointGuns[] GunsCheckPoint;

	public Image hitSprite;

	private bool isHitSpriteAnimating;

	/// <summary>
	/// The sign flips every 0.1 s, so the tiny sideways translations alternate direction and cancel
	/// out over each pair of steps.
	/// </summary>
	private float offsetForShake = -1f;

	private float hitTweenTime = 0.1f;

	public Radar radar;

	/// <summary>
	/// MaxHealth only seeds playerCurrentHealth, which is the value DamageHealth uses.
	/// </summary>
	public float MaxHealth = MAX_HEALTH;

	public float playerCurrentHealth;

	private int randomizeFactor;

	private Color color;

	public static event Action OnShieldDisaled;

	public static event Action OnGameOver;

	private void Start()
	{
		_anim = GetComponentInChildren<Animator>();
		playerCurrentHealth = MaxHealth;
		updateStartingHealth();
		self = GetComponent<NavMeshAgent>();
		StartCoroutine("ShakeCoroutine");
	}

	private IEnumerator ShakeCoroutine()
	{
		while (true)
		{
			offsetForShake *= -1f;
			base.transform.Translate(1E-06f * offsetForShake, 0f, 0f);
			yield return new WaitForSeconds(0.1f);
		}
	}

	private void updateStartingHealth()
	{
		hudScript.updateHealthBar();
	}

	public void onMovementComplete()
	{
	}

	private void Update()
	{
	}

	public void CalculateEnemyDirection(Transform target)
	{
		// This plays the splat and sets Constants.isGotHit; target is not read.
		BloodSplat.Play();
		Constants.isGotHit = true;
	}

	private float AngleDir(Vector3 fwd, Vector3 targetDir, Vector3 up)
	{
		// The result is the sign of (fwd × targetDir) · up. With fwd (0,0,1), a target at (1,0,0)
		// and up (0,1,0), the cross product is (0,1,0), so the method returns 1; it returns 0 when
		// the vectors are aligned.
		Vector3 perp = Vector3.Cross(fwd, targetDir);
		float dir = Vector3.Dot(perp, up);
		if (dir > 0f)
		{
			return 1f;
		}
		if (dir < 0f)
		{
			return -1f;
		}
		return 0f;
	}

	private void gameoverFunctionality()
	{
		hitSprite.gameObject.SetActive(false);
		isDead = true;
		LMC.gameplayOver = true;
		guns.SetActive(false);
		if (_anim != null)
		{
			_anim.gameObject.SetActive(false);
		}
		if (PlayerScript.OnGameOver != null)
		{
			PlayerScript.OnGameOver();
		}
	}

	private void loadLoadingScene()
	{
		Application.LoadLevel("LoadingScene");
	}

	private void OnTriggerEnter(Collider collider)
	{
		hitBullet = collider.GetComponent<RocketScript>();
		if (hitBullet != null)
		{
			setDamage(hitBullet.getDamage());
			ObjectPoolExtensions.Recycle(hitBullet);
			return;
		}
		ShipRocketScript shipRocket = collider.GetComponent<ShipRocketScript>();
		if (shipRocket != null)
		{
			setDamage(shipRocket.getDamage());
			ObjectPoolExtensions.Recycle(shipRocket);
		}
	}

	public void DamageHealth(float damage)
	{
		// Random.Range(0, 3) on ints gives 0, 1 or 2, and only 1 applies damage, so about one call
		// in three hurts. The game-over check still runs on every call.
		randomizeFactor = UnityEngine.Random.Range(0, 3);
		if (randomizeFactor == 1)
		{
			playerCurrentHealth -= damage;
			hudScript.updateHealthBar();
			animateHitEffect();
		}
		if (playerCurrentHealth <= 0f)
		{
			gameoverFunctionality();
		}
	}

	public void setDamage(float pDamage)
	{
		// No damage is taken while dead or shielded. An immortal player still loses health and
		// sees the hit effect but never reaches game over.
		if (!isDead && !isShieldEnabled)
		{
			HealthManager.DeductHealth(pDamage);
			hudScript.updateHealthBar();
			animateHitEffect();
			if (HealthManager.HealthValue <= 0f && !immortal)
			{
				gameoverFunctionality();
			}
		}
	}

	public bool isPlayerDead()
	{
		return isDead;
	}

	public void moveplayer(Transform moveTransForm, EnemySpawnManager spawn)
	{
	}

	public void directStart(Vector3 pos)
	{
		base.transform.position = pos;
		controlScript.showGuns();
		Methods.stopSound(completeSound);
		if (!PreferenceManager.getGameTutorialShowin())
		{
			Debug.Log("Show tutorial");
			hudScript.TutorialPanel.SetActive(true);
		}
		HUDItems.SetActive(true);
		GameItems.SetActive(true);
		radar.enabled = true;
	}

	private void moveToNewPosition()
	{
		controlScript.showGuns();
		Methods.stopSound(completeSound);
		if (!PreferenceManager.getGameTutorialShowin())
		{
			Debug.Log("Show tutorial");
			hudScript.TutorialPanel.SetActive(true);
		}
		HUDItems.SetActive(true);
		GameItems.SetActive(true);
	}

	public string GetLast(string source, int tail_length)
	{
		// GetLast("abcdef", 2) returns "ef"; any length at or above the string's length returns
		// the whole string.
		if (tail_length >= source.Length)
		{
			return source;
		}
		return source.Substring(source.Length - tail_length);
	}

	public string GetIst(string source, int head_length)
	{
		// GetIst("abcdef", 2) returns "ab", and the same whole-string rule applies.
		if (head_length >= source.Length)
		{
			return source;
		}
		return source.Substring(0, head_length);
	}

	public void updatePlayerDetails()
	{
		updateStartingHealth();
		showGuns();
	}

	public void hideGuns()
	{
		HUDItems.SetActive(false);
		// The guns and HUD hide at once, but fire control is switched off only 1 s later.
		Invoke("dFire", 1f);
		guns.SetActive(false);
		if (_anim)
		{
			_anim.gameObject.SetActive(false);
		}
	}

	private void dFire()
	{
		controlScript.disableFireControl();
	}

	public void showGuns()
	{
		guns.SetActive(true);
		onShowGunComplete();
	}

	public void onShowGunComplete()
	{
		hudScript.updateHUD();
		HUDItems.SetActive(true);
		GameItems.SetActive(true);
		controlScript.enableFireControl();
		Debug.Log("Gun show complete");
		// The timer is started again every time the guns are shown.
		timer.startTime();
	}

	public void enableShield()
	{
		// While the shield is active, further calls are ignored, so they neither extend its time
		// nor start duplicate coroutines.
		if (!isShieldEnabled)
		{
			isShieldEnabled = true;
			LeanTween.scale(shield, Vector3.one, SHIELD_TWEEN_TIME);
			StartCoroutine("disableShield");
			StartCoroutine("spinShield");
		}
	}

	private IEnumerator spinShield()
	{
		while (true)
		{
			yield return new WaitForEndOfFrame();
			// The shield spins at 10 degrees per second.
			shield.transform.Rotate(0f, 10f * Time.deltaTime, 0f);
			yield return Methods._sync(this);
		}
	}

	private IEnumerator disableShield()
	{
		// With an invisibility level of 3, the shield lasts 8 s before it shrinks over 2 s.
		yield return new WaitForSeconds(PreferenceManager.getInvisiabilityLevel() + SHIELD_OFFSET_TIME);
		isShieldEnabled = false;
		LeanTween.scale(shield, Vector3.zero, SHIELD_TWEEN_TIME);
		StopCoroutine("spinShield");
		if (PlayerScript.OnShieldDisaled != null)
		{
			PlayerScript.OnShieldDisaled();
		}
	}

	public void setHealth(float pValue)
	{
	}

	public float getHealth()
	{
		return HealthManager.HealthValue;
	}

	private void animateHitEffect()
	{
		// A hit during a running effect cancels and hides it instead of restarting it, so
		// alternate rapid hits show no flash.
		if (!isHitSpriteAnimating)
		{
			onHitStart();
			return;
		}
		StopCoroutine("hitEffectRoutine");
		hitSprite.gameObject.SetActive(false);
		isHitSpriteAnimating = false;
	}

	private void onHitStart()
	{
		isHitSpriteAnimating = true;
		hitSprite.gameObject.SetActive(true);
		StartCoroutine("hitEffectRoutine");
	}

	private IEnumerator hitEffectRoutine()
	{
		isHitSpriteAnimating = true;
		color = hitSprite.color;
		color.a = 1f;
		hitSprite.color = color;
		hitSprite.gameObject.SetActive(true);
		// Alpha drops by 0.05 per frame, fading from 1 to 0 in about 20 frames, and then the
		// sprite stays for another 0.1 s before it is hidden.
		while (hitSprite.color.a > 0f)
		{
			color = hitSprite.color;
			color.a -= 0.05f;
			hitSprite.color = color;
			yield return new WaitForEndOfFrame();
		}
		yield return new WaitForSeconds(hitTweenTime);
		hitSprite.gameObject.SetActive(false);
		isHitSpriteAnimating = false;
	}

	public void seeAtEnemy()
	{
	}

	private void onSeeAtEnemyEnd()
	{
		controlScript.resetRotations();
		controlScript.isMovementDisabled = false;
	}

	public void OnZoom(bool isZoomIn, GameObject onCompleteTarget, string onCompleteAction)
	{
		// Zooming in tweens to zoomIn and fires onCompleteAction when the tween finishes. Zooming
		// out tweens to zoomOut and fires it at the start. Both are 0.3 s linear moves in local
		// space.
		iTween.MoveTo(gunWithHands, iTween.Hash("position", (!isZoomIn) ? zoomOut : zoomIn, "time", 0.3f, "islocal", true, "easetype", iTween.EaseType.linear, "oncompletetarget", onCompleteTarget, "oncomplete", (!isZoomIn) ? string.Empty : onCompleteAction, "onstarttarget", onCompleteTarget, "onstart", (!isZoomIn) ? onCompleteAction : string.Empty));
		StartCoroutine(DisableMesh(isZoomIn));
	}

	private IEnumerator DisableMesh(bool isZoomIn)
	{
		// On zoom in, the renderers hide after 0.3 s to match the tween; on zoom out, they are
		// shown again without delay.
		yield return new WaitForSeconds((!isZoomIn) ? 0f : 0.3f);
		MeshRenderer[] _rendererArray = gunWithHands.GetComponentsInChildren<MeshRenderer>();
		foreach (MeshRenderer _renderer in _rendererArray)
		{
			_renderer.enabled = !isZoomIn;
		}
		SkinnedMeshRenderer[] _rendererArraySec = gunWithHands.GetComponentsInChildren<SkinnedMeshRenderer>();
		foreach (SkinnedMeshRenderer _renderer2 in _rendererArraySec)
		{
			_renderer2.enabled = !isZoomIn;
		}
	}
}
