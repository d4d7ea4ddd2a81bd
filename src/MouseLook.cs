/*
 * Drives a first-person sniper camera: touch drags turn the camera or move a zoom slider, and a
 * fire button (or the Space key) casts a ray from bulletCastPoint along the camera's forward axis
 * and damages what it hits. updateGun and updateGunAndSquadMember load one gun's clip size,
 * damage, stability offset, zoom range and rate of fire into fields, and OnTap reads them on each
 * shot. Firing is gated by canFire, which OnTap clears and enableFireWRTRateOfFire sets again
 * after the rate-of-fire delay, and by the shared Constants.Bullet_Fired count, which
 * reloadBullets resets. A kill that leaves no enemy units goes through PlayKillShot into the
 * killShot coroutine, which slows time, flies a bullet object to the hit point and plays the death
 * and camera animations. SloMoScale multiplies most delta-time-based speeds so that slow motion,
 * which also drains and refills the HUD breather bar, still feels responsive.
 */
using System.Collections;
using Sniper3D.LevelWindow;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

[AddComponentMenu("Camera-Control/Mouse Look")]
public class MouseLook : MonoBehaviour
{
	/// <summary>
	/// Start waits this long before it clears Constants.KillShotActive, and disableBloodSplat waits
	/// this long before it hides BloodSplat.
	/// </summary>
	private const float BLOODSPLAT_DISABLE_TIME = 0.2f;

	/// <summary>
	/// Pitch limits in degrees, applied to rotationY in OnDrag. rotationY is written to the
	/// transform negated, so positive values look up.
	/// </summary>
	public float minimumY = -60F;
	public float maximumY = 60F;
	/// <summary>
	/// Prefab references used by kill shots and sticky bullets: the bullet objects switched in
	/// killShot and the light spawned on sticky hits.
	/// </summary>
	public BulletType _bulletType;

	private bool isTouchOver = true;
	public AudioSource BulletHitSound;
    public AudioSource SloMoSound;
	private bool SwitchMuzzle = true;
	/// <summary>
	/// Size of box2, a rectangle centred on the screen that Start builds from these values.
	/// </summary>
	private float b2width = 80.0f;
	private float b2height = 40.0f;

	public enum RotationAxes
	{
		MouseXAndY = 0,
		MouseX = 1,
		MouseY = 2
	}

        /* zoom related variables*/
    public float minFOV = 10.0f;
    /// <summary>
    /// Zoom range for the scope. CalculateZoomMin overwrites both values whenever a gun is loaded.
    /// </summary>
    public float maxFOV = 45.0f;
    /// <summary>
    /// Position inside the zoom range: 0 targets minFOV and 1 targets maxFOV. For example, with
    /// minFOV 10, maxFOV 40 and 0.1, Update eases the field of view toward 10 + 30 * 0.1 = 13.
    /// </summary>
    [Range(0, 1)]
    public float zoomLevel = 0.1f;

    /// <summary>
    /// Unzoomed field of view. The scope opens at defaultFOV - 5, and OnDrag uses this value to
    /// scale turn speed.
    /// </summary>
    public float defaultFOV = 60;

    /// <summary>
    /// Narrows the random horizontal sway range in ShakeZoom from both ends, so a larger value
    /// gives a smaller and steadier x offset.
    /// </summary>
    [Range(0, 1)]
    public float Stability = 0.5f;

    /// <summary>
    /// Upper bound of the scope sway. updateGun and updateGunAndSquadMember derive it from gun
    /// stability unless overrideStability is set.
    /// </summary>
    public float maxStabilityOffset = 5;   

    /// <summary>
    /// Start replaces this value with the Guns object's local position from the scene.
    /// </summary>
    private Vector3 GunPosition = new Vector3(0, 0, -0.96f);
	public RotationAxes axes;
	/// <summary>
	/// Drag sensitivities for unzoomed and scoped aiming. OnScopeViewActive and
	/// setPlayerAndGunPositionInZoomOutMode copy the right one into currentSensitivity.
	/// </summary>
	public float noZoomSensitivity;
	public float zoomSensitivity;

	private float currentSensitivity = 1f;
       /* Animator variables*/

        public Animator _SniperAnimator;
	
	    /*Rate of firing bullets*/
	    private float rateOfFire = 1.0f;
	
	    /// <summary>
	    /// Counts ZoomIn calls during the slow-motion tutorial: the first call forces the scope
	    /// step, and later calls force the elimination step.
	    /// </summary>
	    private int zoomTimes = 1;

		/// <summary>
		/// Recoil when scoped: the camera pitch jumps up by recoilThreshold degrees and tweens back
		/// over recoilTime seconds.
		/// </summary>
		public float recoilThreshold=0.4f;
		public float recoilTime=0.2f;
		
		/// <summary>
		/// Extra multiplier on drag deltas in OnDrag, on top of sensitivity and the field-of-view
		/// factor.
		/// </summary>
		private float Speed=3f;
	
	    /*FP Screen controller variables*/
	    private float rotationY = 0f;
	    private bool isDown = false;
	    /// <summary>
	    /// OnTap fires only while this is true. It clears it on each shot, enableFireWRTRateOfFire
	    /// sets it again, and OnEnable and enableFireControl also set it.
	    /// </summary>
	    public bool canFire = false;
	
	    
	    /*Hit detection mechanism*/
	    private bool HitYes = false;
	
	    /// <summary>
	    /// Raised on each fire-button press and by TriggerPanic. The empty delegate lets the event
	    /// be invoked without a null check.
	    /// </summary>
	    public static event System.Action PlayerFire = delegate { };
	
	    /*handling rate of weapon firing when it is allow to fire*/
	    private float FIRE_RATE = 1f;
	
	    /* grenade Launcher*/
	    private int mGrenadeLauncherReLoadingTime = 0;
	    private int mGrenadeLauncherTotalDelay = 0;
	    private bool waiting = true;
	
		/// <summary>
		/// Names of kill-shot camera clips. killShot plays index 0 for normal shots and index 2
		/// after a zoomed shot or the sticky explosion, and it plays "KillshotCamera2" by name for
		/// sticky bullets.
		/// </summary>
		private string[] KillShotAnimations = {"KillshotCamera","KillshotCamera2","ZoomedKillshotCamera","KillshotCamera 1","KillshotCamera 2"};
	
		/*Swipe mechanism*/
		private FingerGestures.SwipeDirection direction;
		
		/*MouseLook Screen controller variables*/
	    private float rotationX = 0F;
	    /// <summary>
	    /// Last per-event rotation deltas from OnDrag. The zoom slider branch also writes tempY,
	    /// and GetDragAxis returns both values.
	    /// </summary>
	    private float tempX = 0F;
	    private float tempY = 0F;
	
	    /// <summary>
	    /// Mission timing. getMissionCompleteTime subtracts these, and missionEndTime is set only
	    /// when the final kill shot starts.
	    /// </summary>
	    private float missionStartTime;
	    private float missionEndTime;
	
	    /*player gun rotation details object container*/
	    public GameObject[] GunsSection;
	    
	    /*Hit object detection mechanism*/
	    private RaycastHit hit;
	    private RaycastHit hit1;
	    private RaycastHit hit2;
	    private RaycastHit hit3;
	    private RaycastHit hit4;
	
	    /// <summary>
	    /// Origin of every aiming and firing raycast. The direction is always this camera's forward
	    /// axis.
	    /// </summary>
	    public Transform bulletCastPoint;
	
	    /*Damage calculation mechanism*/
	    private float mBulletDamage;
	
	    public GameObject BloodSplat;
	    public DragRecognizer drag;
	
	    // current gun player currently selected
	    private int CurrentGun;
	
	    /// <summary>
	    /// While true, OnDrag ignores input and Update stops repeated firing. killShot sets it, and
	    /// OnBeginPressed clears it.
	    /// </summary>
	    public bool isMovementDisabled = false;
	
	
	    /// <summary>
	    /// Redirects vertical drags to the scope zoom slider instead of turning the camera.
	    /// </summary>
	    public bool isZoomSlider = false; 
	
	    /*To Implement multiple gun sound*/
	    public AudioSource[] gunSounds;
	    private AudioSource cg1Sound;
	    private AudioSource cg2Sound;
	
	    private HudScript hud;
	
	    /// <summary>
	    /// Rounds per clip, from the gun data. OnTap fires while it is greater than
	    /// Constants.Bullet_Fired and reloads otherwise.
	    /// </summary>
	    private float AirGunCapacity = 0;
	    private float AirGunReloadtime = 0;
	    private int Count = 0;
	
	    /*In game gun switch and reload mechanism*/
	    private float progress;
	    /// <summary>
	    /// True from the start of reloadBullets until its wait ends, so OnTap does not start a
	    /// second reload while the fire button is held.
	    /// </summary>
	    private bool loading = false;
	    
	    public GameObject Guns;
	
	    /// <summary>
	    /// Set by onDown and onDownSticky and cleared by onUp. While it is true, Update calls OnTap
	    /// every frame, and canFire limits the actual rate of fire.
	    /// </summary>
	    private bool isPressed = false;
	
	    /// <summary>
	    /// Makes the held fire button call OnTap(true), which switches to sticky-bullet effects and
	    /// delays.
	    /// </summary>
	    private bool isStickyBullet = false;
	
	    private Rect box2;
	    private GameObject[] gos;

		private AudioSource emptyGunSound;

		private int firePtIndex=0;
	    private int fireMaterialId;
	
	    /// <summary>
	    /// True once OnScopeViewActive has run and until setPlayerAndGunPositionInZoomOutMode. It
	    /// drives the zoom interpolation, sway, recoil and the fire animation choice.
	    /// </summary>
	    public bool isZoomed = false;

        /* in-game variables for zoom related attributes*/
        public float minStabilityOffset = 0.0f;
        /// <summary>
        /// Keeps an inspector-set maxStabilityOffset instead of deriving it from gun stability.
        /// </summary>
        public bool overrideStability = false;
        /// <summary>
        /// Parent of this camera that ShakeZoom rotates, so the sway adds to the drag rotation set
        /// on this transform.
        /// </summary>
        public GameObject CameraParent;

        /// <summary>
        /// True while a sway tween runs. Update starts a new tween only when it is false.
        /// </summary>
        private bool isTweening = false;
        public ScopeZoomScript scopeSlider;
		public GameObject beginScreen;

        public Text gunCapacity;
        public Text gunBullets;
        /// <summary>
        /// Shots fired this mission, returned by getTotalBulletsFired. Unlike
        /// Constants.Bullet_Fired, a reload never resets it.
        /// </summary>
        private int bulletsFired = 0;

        public Text MissionObjective;
		private int totalEnemyCount=0;

		public Transform shellTransform;

		private GameObject currentMuzzle;
        public GameObject killshotShell;

        public GameObject promoPanel;

		/// <summary>
		/// Blocks camera turning from drags while leaving the zoom slider branch active.
		/// </summary>
		public bool MovementTutorialOverride=false;

		public Animation KillShotCamera;
        /// <summary>
        /// Zero-based index into the gun data and GunsSection. CurrentGun holds the same gun as a
        /// one-based id for the sound and rate lookups.
        /// </summary>
        private int GunSelected = 0;

        /// <summary>
        /// Marks that Space started the current press, so releasing Space calls onUp only for a
        /// press it began.
        /// </summary>
        private bool fDown;
    /// <summary>
    /// Gun rest position captured in Start. Zooming in moves the gun from it to y = -40, and
    /// zooming out restores it.
    /// </summary>
    private Vector3 orignalPosBeforeAnim = Vector3.zero;

    public ScopeZoomScript szs = null;

    bool found = false;

    public Transform TransForBlood;
    /// <summary>
    /// Set when OnTap leaves the scope to reload. reloadBullets then zooms back in once the clip is
    /// refilled.
    /// </summary>
    bool ZoomBack;
    /// <summary>
    /// Accumulated drag targets. rotationX and rotationY ease toward them, and OnFingerDown and
    /// Start set them from the current transform.
    /// </summary>
    float TargetX, TargetY,LastX,LastY;

	public GameObject killShotBullet;
	public GameObject stickmanModel;
    public GameObject stickmanModelZoom;
	private EnemyScript enemy;
    /// <summary>
    /// Set by killShot. It stops OnTap's scoped recoil from turning the camera during the kill
    /// shot.
    /// </summary>
    private bool KillshotPlaying;
    /// <summary>
    /// Set when the final kill happens while scoped, so killShot plays the zoomed camera clip.
    /// </summary>
    private bool isPlayZoomedAnimation;


    DummyScript dummy;
    GameObject enemytoLook;
    EmptyScript es;

    public GameObject binoculour;
    
    /// <summary>
    /// Multiplier for delta-time-based motion: 1 normally and 15 in slow motion. At timeScale 0.1
    /// that gives 0.1 * 15 = 1.5 times the real-time rate.
    /// </summary>
    public float SloMoScale = 1.0f;
    /// <summary>
    /// Slow-motion budget and refill duration, counted in Time.deltaTime * SloMoScale units by
    /// ConsumeSloMo and RefillSloMo.
    /// </summary>
    private float SloMoTime = 15.0f;
    private float SloMoRefillTime = 10.0f;

    PoolingSystem poolingSystem;

    /// <summary>
    /// Object whose AudioSource plays on each shot. loadGunSound picks it from gunSounds.
    /// </summary>
    GameObject currentGunSound= null;

    /// <summary>
    /// Returns the transform from the shared hit field. WarnCivilianAim rewrites that field every
    /// 0.1 s, and OnTap and PerformRaycast also write it, so the result comes from the most recent
    /// of these casts.
    /// </summary>
    public Transform getBulletHitTransform()
    {
        return hit.transform;
    }

    /// <summary>
    /// Runs as a coroutine so the fade and the clearing of KillShotActive wait briefly after the
    /// scene starts. It then seeds the rotation state, loads the gun and fills the clip display.
    /// </summary>
    IEnumerator Start()
    {
        missionStartTime = Time.time;
        hud = GameObject.FindGameObjectWithTag("Hud").GetComponent<HudScript>();

        yield return new WaitForSeconds(BLOODSPLAT_DISABLE_TIME);
        Constants.KillShotActive = false;

        GetComponent<CameraFade>().Fade();
        #region loadpreferences

        Constants.SNIPER_3D_GAMEPLAY_TUTORIAL = Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial();

        #endregion
        _SniperAnimator.SetTrigger("DrawGunPose");
        //adding initializing of vars
        rotationX = this.transform.localEulerAngles.y;
        rotationY = -this.transform.localEulerAngles.x;

        TargetX = rotationX;
        TargetY = rotationY;

		if (LMC.currentLevelData != null)
        {
            totalEnemyCount = Methods.calculateSum(LMC.currentLevelData.enemyCount);
			if (Constants.Selected_Level > 3)
            {
            }
        }

        GunPosition = Guns.transform.localPosition;
        // Centres the box on the screen. On a 1920 x 1080 screen with an 80 x 40 box it starts at
        // (920, 520).
        box2 = new Rect((Screen.width / 2) - (b2width / 2),
                        (Screen.height / 2) - (b2height / 2),
                       b2width,
                       b2height);
		// Starts the civilian-warning raycast loop, or the tutorial aim loop on the first tutorial
		// level. Either one runs until stopped.
		StartCoroutine(WarnCivilianAim());
		setGunsFiringRate();
		if (GetComponent<Rigidbody>())
		{
            GetComponent<Rigidbody>().freezeRotation = true;
		}

        // updateGun below replaces this value with the clip size from the gun data.
        AirGunCapacity = PreferenceManager.getAirGunCapacity(CurrentGun);
        currentSensitivity = noZoomSensitivity;
        updateGun();

        gunCapacity.text = "/" + AirGunCapacity;
        gunBullets.text = "" + AirGunCapacity;

        // Captured after updateGun so that zooming out restores the gun to this position.
        orignalPosBeforeAnim = Guns.transform.localPosition;
        Constants.missionEnded = false;


        // The gun sway stays off until the slow-motion tutorial has been completed.
        if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial3() && GetComponentInChildren<WeaponSway>() != null)
        {
            GetComponentInChildren<WeaponSway>().enabled = false;
        }
    }

    void spawnFireEffect()
    {
    }

    /// <summary>
    /// Sets the zoom range for GunSelected: maxFOV is fixed at 40 and minFOV = 40 / GunZoom. For
    /// example, a GunZoom of 4 gives minFOV 10.
    /// </summary>
    void CalculateZoomMin(int Gun)
    {
        float _maxFOV = 40.0f;
        float _zoom = LoadGunData.Instance.GunDataList[GunSelected].GunZoom;
        float _minFOV = _maxFOV * (1 / _zoom);
        minFOV = _minFOV;
        maxFOV = _maxFOV;
    }
    
    // This method upates the player gun player selected
    void updateGun()
	{
        GunSelected = PreferenceManager.getSelectedGun();
        //Promo Panel
        if (promoPanel)
        { 
            promoPanel.SetActive(false);
        }
        
        CurrentGun = GunSelected + 1;
        loadGunSound();

        AirGunCapacity = LoadGunData.Instance.GunDataList[GunSelected].GunClipSize;
        
        AirGunReloadtime = 2;
        
        fireMaterialId = GunSelected + 1;
        mBulletDamage = LoadGunData.Instance.GunDataList[GunSelected].GunDamage;

        // Maps gun stability onto a sway bound of 5 * (1 - GunStability / 100), so a more stable
        // gun sways less.
        if(!overrideStability)
            maxStabilityOffset = 5 * (1-(LoadGunData.Instance.GunDataList[GunSelected].GunStability/100));

        CalculateZoomMin(GunSelected);
        rateOfFire = LoadGunData.Instance.GunDataList[GunSelected].GunRateOfFire;

        // Activates only the GunsSection entry at GunSelected and deactivates every other entry.
        for (int i = 0; i < GunsSection.Length; i++)
        {
            if (i == GunSelected)
            {
                GunsSection[i].SetActive(true);
            }
            else
            {
                GunsSection[i].SetActive(false);
            }
        }
        setGunsFiringRate();
    }

    /// <summary>
    /// Variant for squad members, whose maxFOV comes from the member's stats instead of the fixed
    /// 40.
    /// </summary>
    void CalculateZoomMin(int Gun, float _maxFOV)
    {
        float _zoom = LoadGunData.Instance.GunDataList[Gun].GunZoom;
        float _minFOV = _maxFOV * (1 / _zoom);
        minFOV = _minFOV;
        maxFOV = _maxFOV;
    }

    /// <summary>
    /// Switches to a squad member: sets the parent PlayerScript's health, then loads the member's
    /// gun much like updateGun. Here, accuracy also scales stability, and the rate of fire comes
    /// from PreferenceManager.
    /// </summary>
    public void updateGunAndSquadMember(SquadMembersStats.SquadMember SquadMemberId, float _currentHealth)
    {
        PlayerScript player = GetComponentInParent<PlayerScript>();
        player.MaxHealth = SquadMembersStats.getInstance().getSquadMembersHealth(SquadMemberId);
        player.playerCurrentHealth = _currentHealth;

        GunSelected = SquadMembersStats.getInstance().getSelectedGun(SquadMemberId);
        CurrentGun = GunSelected + 1;
        // A zero-delay Invoke runs loadGunSound on a later frame, not before this method returns.
        Invoke("loadGunSound", 0.0f);
        
        AirGunCapacity = LoadGunData.Instance.GunDataList[GunSelected].GunClipSize;
        
        AirGunReloadtime = 2;
        
        fireMaterialId = GunSelected + 1;
        mBulletDamage = LoadGunData.Instance.GunDataList[GunSelected].GunDamage;

        // Stability is scaled by the member's accuracy. For example, stability 80 with accuracy 50
        // gives 80 * 0.5 / 100 = 0.4, so the sway bound is 5 * 0.6 = 3.
        if (!overrideStability)
            maxStabilityOffset = 5 * (1 - ((PreferenceManager.getAirGunStability(GunSelected) * (SquadMembersStats.getInstance().getSquadMembersAccuracy(SquadMemberId) / 100f)) / 100f));
        
        CalculateZoomMin(GunSelected, SquadMembersStats.getInstance().getSquadMembersMaxFOV(SquadMemberId));
        rateOfFire = PreferenceManager.getAirGunRateOfFire(GunSelected);

        for (int i = 0; i < GunsSection.Length; i++)
        {
            if (i == GunSelected)
            {
                GunsSection[i].SetActive(true);
            }
            else
            {
                GunsSection[i].SetActive(false);
            }
        }
        setGunsFiringRate();
    }

    /// <summary>
    /// Shows the muzzle object for 0.05 s of scaled time.
    /// </summary>
    private IEnumerator animateMuzzle()
    {
        currentMuzzle.SetActive(true);
        yield return new WaitForSeconds(0.05f);
        currentMuzzle.SetActive(false);

    }

    private void OnFingerUp()
    {
    }

    /// <summary>
    /// Arms firing and subscribes to drag and finger-down events on the drag recognizer. OnDisable
    /// removes both handlers.
    /// </summary>
    void OnEnable()
    {
        canFire = true;
		drag.OnGesture += OnDrag;

		FingerDownDetector fd = drag.GetComponent<FingerDownDetector>();
		
		fd.OnFingerDown += OnFingerDown;
       
	}

	void OnDisable()
	{
        // Puts back the normal gun sound pitch, which ConsumeSloMo lowers to 0.5.
        if (currentGunSound)
        {
            currentGunSound.GetComponent<AudioSource>().pitch = 1;
        }
        drag.OnGesture -= OnDrag;
        if (drag != null)
        {
            FingerDownDetector fd = drag.GetComponent<FingerDownDetector>();
            fd.OnFingerDown -= OnFingerDown;
        }

    }

	/// <summary>
	/// Re-reads the camera's actual angles at each touch. LookAt, recoil tweens and the LookAtEnemy
	/// coroutine turn the transform without updating the drag state, and without this reset the
	/// next drag would ease back toward stale targets.
	/// </summary>
	void OnFingerDown( FingerDownEvent ev )
	{
		rotationX = this.transform.localEulerAngles.y;
		rotationY = -this.transform.localEulerAngles.x;
		
		TargetX = rotationX;
		TargetY = rotationY;
    }

    /// <summary>
    /// Tweens CameraParent toward a random offset over 5 s, measured in real time through estimated
    /// time so slow motion does not stretch it. ShakeDone clears isTweening so Update can start the
    /// next offset. The shared sine factor swings both axes together.
    /// </summary>
    void ShakeZoom()
    {
        isTweening = true;
        LeanTween.rotateLocal(CameraParent, new Vector2(Mathf.Sin(Time.time * 0.5f) * UnityEngine.Random.Range(minStabilityOffset + Stability, maxStabilityOffset - Stability), Mathf.Sin(Time.time * 0.5f) * UnityEngine.Random.Range(minStabilityOffset, maxStabilityOffset)), 5).setOnComplete(ShakeDone).setEase(LeanTweenType.easeInOutCubic).setUseEstimatedTime(true);
    }   

    void ShakeDone()
    {
        isTweening = false;
    }
    /// <summary>
    /// Per-frame loop: Space works as the fire button, the scoped field of view eases toward the
    /// zoom target, the sway tween restarts or is cancelled, and OnTap repeats while the button is
    /// held.
    /// </summary>
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Space))
        {
            onDown();
            fDown = true;
        }

        if (fDown && Input.GetKeyUp(KeyCode.Space))
        {
            onUp();
            fDown = false;
        }
        if (isZoomed)
        {
            // Moves a fraction Time.deltaTime * SloMoScale * 2 of the way each frame toward minFOV
            // + (maxFOV - minFOV) * zoomLevel.
            GetComponent<Camera>().fieldOfView = Mathf.Lerp(GetComponent<Camera>().fieldOfView, (((maxFOV - minFOV) * zoomLevel) + minFOV), Time.deltaTime * SloMoScale * 2);

        }
        if (isZoomed && !isTweening)
        {
            ShakeZoom();
        }
        else if (!isZoomed && isTweening)
        {
            // Leaving the scope cancels any sway so CameraParent stops turning.
            LeanTween.cancel(CameraParent);
            isTweening = false;
        }
        
        // Firing repeats every frame while the button is held, except when paused or when movement
        // is locked.
        if (isPressed)
        {
            if (Methods.isPaused())
            {
                return;
            }

            if (isMovementDisabled)
            {
                return;
            }

            if (isStickyBullet)
            {
                OnTap(isStickyBullet);
            }
            else
            {
                OnTap();
            }
        }


    }

    public void disableIsPressed()
    {
        isPressed = false;
    }

    /// <summary>
    /// Opens the scope in steps. The waits are divided by SloMoScale, so in slow motion 0.1 / 15
    /// scaled seconds at timeScale 0.1 still lasts about 0.067 real seconds.
    /// </summary>
    IEnumerator OnScopeViewActive()
    {
        yield return new WaitForSeconds(0.1f / SloMoScale);
        isZoomed = true;

        yield return new WaitForSeconds(0.3f / SloMoScale);
        // Moves the gun to y = -40, out of view, and hides the arms mesh while scoped.
        Guns.transform.localPosition = new Vector3(0, -40f, -0.96f);

        SkinnedMeshRenderer model = _SniperAnimator.GetComponentInChildren<SkinnedMeshRenderer>();

        if (model != null)
        {
            model.enabled = false;
        }

        Vector3 pos = orignalPosBeforeAnim;
        pos.y = -40;
        Guns.transform.localPosition = pos;


        currentSensitivity = zoomSensitivity;
        Constants.ZoomPressed = true;
        // Starts from defaultFOV - 5. Update then eases the field of view toward the zoom target.
        GetComponent<Camera>().fieldOfView = defaultFOV - 5;
    }

    /// <summary>
    /// Undoes OnScopeViewActive: shows the arms, restores the gun position and the unzoomed
    /// sensitivity, and clears isZoomed so Update stops zooming and swaying.
    /// </summary>
    public void setPlayerAndGunPositionInZoomOutMode()
    {
        SkinnedMeshRenderer model = _SniperAnimator.GetComponentInChildren<SkinnedMeshRenderer>();
        model.enabled = true;
        Vector3 pos = orignalPosBeforeAnim;
        Guns.transform.localPosition = pos;
        currentSensitivity = noZoomSensitivity;

        isZoomed = false;
        GetComponent<Camera>().fieldOfView = defaultFOV;
    }

    public void setSniperAnimation(string State ,bool value)
    {
        _SniperAnimator.SetBool(State, value);
    }

    public void ToggleZoom()
    {
        hud.ToggleZoom();
    }

    /// <summary>
    /// Starts opening the scope unless it is already open, and advances any active zoom tutorial
    /// step first.
    /// </summary>
    public void ZoomIn()
    {
        if (isZoomed)
            return;

        if(!Constants.SNIPER_3D_GAMEPLAY_TUTORIAL && Constants.Selected_Level < 5)
        FindObjectOfType<Sniper3DGameplayTutorialManager>().ForceFireButton();

        if (Constants.Selected_Level == Sniper3DGameplayTutorialManager.ZoomInShootTutorialNum && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial2())
        {
            FindObjectOfType<Sniper3DGameplayTutorialManager>().ForceZoomScope();
        }
        else if(Constants.Selected_Level == Sniper3DGameplayTutorialManager.SlowMoTutorialNum && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial3())
        {
            if (zoomTimes == 1)
            {
                FindObjectOfType<Sniper3DGameplayTutorialManager>().ForceZoomScope();
            }
            else
            {
                FindObjectOfType<Sniper3DGameplayTutorialManager>().ForceElimination();
            }
            zoomTimes++;
        }
        // Started by name, so the coroutine can also be stopped by name.
        StartCoroutine("OnScopeViewActive");
    }

    /// <summary>
    /// Raises PlayerFire without firing a shot.
    /// </summary>
    public void TriggerPanic()
    {
        PlayerFire();
    }

    /// <summary>
    /// Sticky-bullet version of onDown. Setting isStickyBullet makes Update call OnTap(true) while
    /// the button is held.
    /// </summary>
    public void onDownSticky()
    {
        hud.setStickyPressedSprite();
        isPressed = true;
        isStickyBullet = true;
        PlayerFire();

        if (!isZoomed)
        {
            _SniperAnimator.SetTrigger("Fire");
        }
        else
        {
            // Scope recoil is shown only while more than one enemy unit remains.
            if (LMC.g_enemyUnitsRemaining > 1)
            {
                hud.RecoilScope();
            }
        }

        if (!canFire)
            return;
    }

    /// <summary>
    /// Press handler for the fire button. The shot itself happens in OnTap, called from Update
    /// while isPressed stays true.
    /// </summary>
    public void onDown()
    {

        isPressed = true;
        PlayerFire();
        // During the slow-motion tutorial, a press re-prompts the zoom step instead of showing
        // scope recoil.
        if (Constants.Selected_Level == Sniper3DGameplayTutorialManager.SlowMoTutorialNum && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial3())
        {
            FindObjectOfType<Sniper3DGameplayTutorialManager>().ReInforceZoom();
        }
        else
        {
            if (LMC.g_enemyUnitsRemaining > 1)
            {
                hud.RecoilScope();
            }
        }

        if (!canFire)
			return;
	}

    /// <summary>
    /// Release handler. It also drops the sticky flag, so the next press starts as a normal shot
    /// unless onDownSticky is used again.
    /// </summary>
    public void onUp()
    {
        if (isStickyBullet)
        {
            hud.setStickyUpSprite();
        }
        isTouchOver = true;
		isPressed = false;
        isStickyBullet = false;
    }

	void setGunsFiringRate()
	{
        float rate = getAirgunRate(CurrentGun);

        if (rate < 90)
		{
			FIRE_RATE = 1f - ((float)(rate * 0.01));
		}
		else
		{
			FIRE_RATE = 0.1f;
		}
        FIRE_RATE = 0.2f;
	}

    /// <summary>
    /// Re-arms firing after rof / SloMoScale scaled seconds in total. For example, rof 1 takes 1 s
    /// normally, while in slow motion 1 / 15 scaled seconds at timeScale 0.1 is about 0.67 real
    /// seconds.
    /// </summary>
    private IEnumerator enableFireWRTRateOfFire(float rof)
    {
        yield return new WaitForSeconds(rof/(2 * SloMoScale));
        yield return new WaitForSeconds(rof/(2 * SloMoScale));
        canFire = true;
    }

    IEnumerator drawNow()
    {
        int C = 0;

        yield return new WaitForSeconds(0.1f);
        while (Count < 5)
        {
            if (Count == 5)
                yield return true;
            yield return new WaitForSeconds(AirGunReloadtime / 5);
        }

    }
    /// <summary>
    /// Plays the reload animation, waits, then zeroes Constants.Bullet_Fired, refills the clip
    /// display and reopens the scope if OnTap closed it.
    /// </summary>
    IEnumerator reloadBullets()
    {
        _SniperAnimator.SetTrigger("Reload");
        loading = true;
        // Multiplying by Time.timeScale makes the scaled wait last about AirGunReloadtime real
        // seconds at the time scale in effect when the reload starts.
        yield return new WaitForSeconds(AirGunReloadtime * Time.timeScale);

        Constants.Bullet_Fired = 0;
       

        loading = false;
        Count = 0;

        if (ZoomBack)
        {

            ZoomBack = false;

            ToggleZoom();
        }

       
        gunCapacity.text = "/" + AirGunCapacity;
        gunBullets.text = "" + AirGunCapacity;
        
    }

    /// <summary>
    /// Picks the reload sound by one-based gun id: some id ranges get the sniper sound after 1 s,
    /// others get the automatic reload sound at once, and ids outside these ranges get no sound.
    /// </summary>
    private void playReloadSound()
    {
        if( (CurrentGun >= 0 && CurrentGun <= 4) || (CurrentGun >= 12 && CurrentGun <= 15) )
        {
            StartCoroutine("PlayDelayedReloadSound");
            return;
        }
		if((CurrentGun >= 5 && CurrentGun <= 7) || (CurrentGun >= 16 && CurrentGun <= 19))
        {
            Methods.playSound(Constants.getAudioFromContainer("AutoReload"));
            return;
        }

        if ((CurrentGun >= 8 && CurrentGun <= 11) || (CurrentGun >= 20 && CurrentGun <= 27))
        {
            StartCoroutine("PlayDelayedReloadSound");
            return;
        }
    }

	
	/// <summary>
	/// Every 0.1 s, shows the civilian warning when the aim ray hits a "Head" object or an
	/// "enemy"-tagged transform whose EnemyScript is a civilian, and hides it otherwise. On the
	/// first level before the tutorial is done, it starts TutorialAim instead and never enters the
	/// loop.
	/// </summary>
	IEnumerator WarnCivilianAim()
	{
		bool Break = false;
		if(!Constants.SNIPER_3D_GAMEPLAY_TUTORIAL && Constants.Selected_Level-1 ==0)
		{
			StartCoroutine(TutorialAim());
			Break = true;
		}
		while(!Break)
		{
			#region HitDetecion
			// Writes the shared hit field, which getBulletHitTransform also returns.
			if(Physics.Raycast(bulletCastPoint.position, transform.forward,out hit))
			{
				if(hit.collider.gameObject.name.Equals("Head")||hit.transform.tag.Equals("enemy"))
				{
					EnemyScript enemy = hit.transform.GetComponent<EnemyScript>();
					if(enemy && enemy.isCivilian)
					{
						hud.ShowCivilianWarning(true);
					}
					else
					{
						hud.ShowCivilianWarning(false);
					}
				}
				else
				{
					hud.ShowCivilianWarning(false);
				}
			}
			else
			{
				hud.ShowCivilianWarning(false);
			}
			
			#endregion
            yield return new WaitForSeconds(0.1f);
		}

	}

	/// <summary>
	/// Every 0.1 s, casts through all colliders on the aim line, so the tutorial target is found
	/// even behind other objects. On the first TutorialEnemy hit it snaps the camera to look just
	/// above the target, prompts the zoom button, deactivates that target's collider object and
	/// stops.
	/// </summary>
	IEnumerator TutorialAim()
	{
		bool Break = false;
		while(!Break)
		{
			#region HitDetecion
			//Hit Detection code

            RaycastHit[] hits = Physics.RaycastAll(bulletCastPoint.position, transform.forward);

            foreach(RaycastHit hit in hits)
            {
                if(hit.collider.tag.Equals("TutorialEnemy"))
                {
                    if(Constants.Selected_Level == Sniper3DGameplayTutorialManager.ZoomShootTutorialNum && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial())
                    {                        
                        SingeltonBase<GAManager>.Instance.LogDesignEvent("Mission" +Constants.Selected_Level.ToString() + ":Tutorial:Drag");
                    }
					// LookAt turns the transform directly. OnFingerDown later syncs the drag state
					// to this new direction.
					this.transform.LookAt(hit.collider.gameObject.transform.position + new Vector3(0,6,0.02f));
                    FindObjectOfType<Sniper3DGameplayTutorialManager>().ForceZoomButton();
                    Break = true;
					hit.collider.gameObject.SetActive(false);
					break;
                }
            }
			#endregion
            yield return new WaitForSeconds(0.1f);
		}
	}

    /// <summary>
    /// Delays the sniper reload sound by 1 s of scaled time.
    /// </summary>
    IEnumerator PlayDelayedReloadSound()
    {
        yield return new WaitForSeconds(1.0f);
        Methods.playSound(Constants.getAudioFromContainer("SniperReload"));
    }

    /// <summary>
    /// Run through Invoke so the headshot count and text appear after the kill effects start.
    /// </summary>
    void ShowDelayedHeadShotText()
    {
        Constants.HeadShots++;
        hud.ShowHeadShot();
    }

    /// <summary>
    /// Invoked 2 s after each shot so the crowd panic sound follows the gunshot.
    /// </summary>
    void CrowdPanic()
    {
        if (SoundManager.GetInstance() != null)
        {
            SoundManager.GetInstance().Play(SoundManager.Sound.PANIC);
        }
    }
    /// <summary>
    /// Fires one shot if the clip has rounds left and canFire is set, otherwise starts a reload
    /// once. For example, with a 5-round clip, the sixth call after five shots takes the reload
    /// branch. A shot casts one ray and applies head or body damage, effects and kill handling.
    /// </summary>
    public void OnTap(bool isSticky = false) {

		// The profiler samples nest: the firing branch closes this sample and opens a
		// hit-detection sample, and the EndSample after the branches closes whichever one is open.
		UnityEngine.Profiling.Profiler.BeginSample ("Sniper Player OnTap PreProcessing");
		if (AirGunCapacity > Constants.Bullet_Fired)
        {
            // With one enemy unit left, each gun snaps back to its default rotation.
            if (LMC.g_enemyUnitsRemaining == 1)
            {
                WeaponSway[] guns = Guns.GetComponentsInChildren<WeaponSway>();
                foreach (WeaponSway gun in guns)
                {
                    gun.transform.localRotation = Quaternion.Euler(gun.defaultRotations.x, gun.defaultRotations.y, gun.defaultRotations.z);
                }
            }
            if (canFire)
            {



                isDown = true;
                // Cleared before anything else, so the calls from Update on the following frames
                // do nothing until enableFireWRTRateOfFire re-arms firing.
                canFire = false;
                Constants.IsFirstBulletFired = true;





                Invoke("CrowdPanic", 2);
				PoolHandler.Instance.spawnShell(shellTransform.position);

                StartCoroutine(enableFireWRTRateOfFire(rateOfFire));
                // Shared shot counter compared with AirGunCapacity. Only reloadBullets resets it.
                Constants.Bullet_Fired++;

                if (currentMuzzle != null)
                {
                    StartCoroutine(animateMuzzle());
                }

                if (currentGunSound.GetComponent<AudioSource>())
                {
                    currentGunSound.GetComponent<AudioSource>().Play();
                }
                if (SoundManager.GetInstance())
                {
                    SoundManager.GetInstance().StopSound(SoundManager.Sound.MENU_BG);
                    SoundManager.GetInstance().Play(SoundManager.Sound.BG_MUSIC2);
                }
                // Shows the rounds left, for example 5 - 2 = 3 after two shots.
                gunBullets.text = "" + (AirGunCapacity - Constants.Bullet_Fired);
				bulletsFired++;
                if (!isZoomed)
                {
                    _SniperAnimator.SetTrigger("Fire");
                }
                 
				UnityEngine.Profiling.Profiler.EndSample ();
				UnityEngine.Profiling.Profiler.BeginSample ("Hit detection Raycast");
				if(Physics.Raycast(bulletCastPoint.position, transform.forward,out hit))
                {
					TransForBlood = hit.collider.transform;
					// Notifies every receiver on the hit object and its parents, passing the
					// collider's tag. Objects without an OnHit method do not cause an error.
					hit.collider.SendMessageUpwards("OnHit", hit.collider.tag, SendMessageOptions.DontRequireReceiver);
                    
					// Marks the enemy's next damage as a headshot or not, depending on whether the
					// collider is named "Head".
					if(hit.collider.gameObject.name.Equals("Head") )
					{
						if( hit.transform.GetComponent<EnemyScript>())
						{
							hit.transform.GetComponent<EnemyScript>().SetIsHeadShot(true);
						}
					}
					else
					{
						if (hit.transform.GetComponent<EnemyScript>())
						{
							hit.transform.GetComponent<EnemyScript>().SetIsHeadShot(false);
						}

					}
					

                    // Recoil: the pitch jumps up by recoilThreshold because a smaller x angle
                    // looks higher, then tweens back to the angles recorded before the jump.
                    if( isZoomed && !KillshotPlaying)
                    {
                        float oldRotationX = transform.rotation.eulerAngles.x;
                        float oldRotationY = transform.rotation.eulerAngles.y;
                        transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x - recoilThreshold, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z);

                        LeanTween.rotate(gameObject, new Vector3(oldRotationX, oldRotationY, transform.rotation.eulerAngles.z), recoilTime).setEase(LeanTweenType.easeOutSine);
                    }

					// Tutorial targets get the delayed headshot text when fewer than two units
					// remain.
					if(hit.collider.gameObject.tag.Equals("TutorialEnemy") && LMC.g_enemyUnitsRemaining < 2)
					{
                        Invoke("ShowDelayedHeadShotText", 1);

                  
					}
					// Head hits with at least one unit left. With exactly one left, the headshot
					// text is delayed by 1 s, or by 4 s for sticky shots, leaving room for the
					// kill shot. Otherwise the text shows at once, or after 1 s for sticky shots.
					if (hit.collider.gameObject.name.Equals("Head") && LMC.g_enemyUnitsRemaining >= 1)
					{
                      

						if (LMC.g_enemyUnitsRemaining == 1)
						{
                            if (!isSticky)
                            {
                                Invoke("ShowDelayedHeadShotText", 1);
                            }
                            else
                            {
                                Invoke("ShowDelayedHeadShotText", 4);
                            }
							
						}
						else
						{
                            if (!isSticky)
                            {
                                Constants.HeadShots++;
                                hud.ShowHeadShot();
                            }
                            else
                            {
                                Invoke("ShowDelayedHeadShotText", 1);
                            }
						}
                        EnemyScript enemy = hit.transform.GetComponent<EnemyScript>();
                        enemy.setColoredExplosionPosition(hit.point);

						if(enemy.isCivilian)
						{

							Constants.IsKilledByPlayer = true;
						}
						// Head hits deal double damage. A true result from setDamage is handled as
						// a kill, and only non-civilian, non-vehicle soldiers go on to
						// PlayKillShot.
						if (enemy.setDamage (mBulletDamage*2,bulletCastPoint.position,isSticky))
						{
							if (enemy.isSoldier && !enemy.isCivilian && !enemy.isVehical)
							{
                                if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial())
                                {
                                    FindObjectOfType<Sniper3DGameplayTutorialManager>().DisableAll();
                                }
                                PlayKillShot(hit, enemy, isSticky);

                                
                            }
							
						}

						else
						{
							// Head hit that did not kill: robots get an electric effect parented
							// to their DummyScript child, and other enemies get a blood splat,
							// which animateBloodSplat shows only for soldiers.
							if (!enemy.isVehical)
							{

								if (enemy.isRobotEnemy)
								{
                                    if(isSticky)
                                    {
                                        // The sticky light is destroyed after 2 s, and the
                                        // explosion coroutine runs at 1.8 s, while the light still
                                        // exists under the enemy.
                                        GameObject _stickyLight = (GameObject)Instantiate(_bulletType.StickbulletLight, new Vector3(hit.point.x, hit.point.y, hit.point.z), Quaternion.identity);
                                        _stickyLight.transform.parent = enemy.transform;
                                        Destroy(_stickyLight,2f);
                                        StartCoroutine(StickyBulletExplosion(new Vector3(hit.point.x, hit.point.y, hit.point.z),enemy));
                                    }

                                    GameObject electricEffect = PoolHandler.Instance.CreateElectricEffect(Vector3.zero);
									electricEffect.transform.parent = enemy.gameObject.GetComponentInChildren<DummyScript>().transform;
									electricEffect.transform.localPosition = Vector3.zero;
									electricEffect.gameObject.SetActive(true);
									Destroy(electricEffect,2f);


								}
								else
								{
									animateBloodSplat (hit.point, enemy.isSoldier);

								}
							}

						}
					}
					
					//tank destruction
					
					if(hit.transform && hit.transform.tag.Equals("enemy"))
					{
						// Body hits on an enemy-tagged transform deal single damage, half the
						// headshot amount, and this branch also covers vehicles.
						EnemyScript enemy = hit.transform.GetComponent<EnemyScript>();
                        enemy.setColoredExplosionPosition(hit.point);

                        if (enemy.isCivilian)
						{

							Constants.IsKilledByPlayer = true;
						}
						if (enemy.setDamage (mBulletDamage,bulletCastPoint.position, isSticky))
						{
							if (enemy.isSoldier && !enemy.isCivilian && !enemy.isVehical)
							{
								PlayKillShot(hit, enemy, isSticky);
                                if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial())
                                {
                                    FindObjectOfType<Sniper3DGameplayTutorialManager>().DisableAll();
                                }
                            }
							else if (enemy.isVehical)
							{
								// A vehicle kill spawns the explosion 5 units below the hit point,
								// using the prefab's own rotation.
								Instantiate(PoolHandler.Instance.bulletExplode, hit.point - Vector3.up * 5, PoolHandler.Instance.bulletExplode.transform.rotation);
							}
						}
						else
						{
							// Non-lethal body hit: sticky shots attach the timed light and
							// explosion, robots get the electric effect, and others get a blood
							// splat. Vehicles get only the bullet hit effect.
							if (!enemy.isVehical)
							{

								if (isSticky)
								{
									GameObject _stickyLight = (GameObject)Instantiate(_bulletType.StickbulletLight, new Vector3(hit.point.x, hit.point.y, hit.point.z), Quaternion.identity);
									_stickyLight.transform.parent = enemy.transform;
									Destroy(_stickyLight,2f);
									StartCoroutine(StickyBulletExplosion(new Vector3(hit.point.x, hit.point.y, hit.point.z), enemy));
								}

                                if (enemy.isRobotEnemy)
                                {
                                    GameObject electricEffect = PoolHandler.Instance.CreateElectricEffect(Vector3.zero);
									electricEffect.transform.parent = enemy.gameObject.GetComponentInChildren<DummyScript>().transform;
									electricEffect.transform.localPosition = Vector3.zero;
									electricEffect.gameObject.SetActive(true);
									Destroy(electricEffect,2f);


								}
								else
								{
									animateBloodSplat (hit.point, enemy.isSoldier);

								}
							}
							else if (enemy.isVehical)
							{
								Instantiate(PoolHandler.Instance.bulletHit, hit.point, Quaternion.identity);
							}
						}
					}
                }
            }

        }
        else if (!loading)
        {
            // Empty clip: starts the reload, plays the reload sound 1.5 s later and leaves the
            // scope. ZoomBack makes reloadBullets reopen the scope. The loading check keeps
            // repeated calls from stacking reloads.
            StartCoroutine(drawNow());
            StartCoroutine("reloadBullets");

            Invoke("playReloadSound", 1.5f);
            if (isZoomed)
            {
                ToggleZoom();
                ZoomBack = true;
            }
        }

		UnityEngine.Profiling.Profiler.EndSample ();
		// A Fire design event is logged on every call while any tutorial remains unfinished.
		if(!Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial() || !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial2() || !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial3() || !Sniper3DTutorialPreferenceManager.GetHasBeenThroughSquadChangeTutorial()) { 
			SingeltonBase<GAManager>.Instance.LogDesignEvent("Mission" +Constants.Selected_Level.ToString() + ":Tutorial:Fire");
		
		}
    }
    public void showGuns()
    {

        Guns.SetActive(true);
    }

    /// <summary>
    /// Shows a pooled splat at the point, only for soldiers.
    /// </summary>
    void animateBloodSplat(Vector3 pos, bool isSoldier)
    {
        if (isSoldier)
        {
            PoolHandler.Instance.showSplat(pos);
        }
    }

    IEnumerator disableBloodSplat()
    {
        yield return new WaitForSeconds(BLOODSPLAT_DISABLE_TIME);
        BloodSplat.SetActive(false);
    }
    
    /// <summary>
    /// Drag handler, ignored while paused or while movement is locked. It either moves the scope
    /// slider or turns the camera.
    /// </summary>
    void OnDrag(DragGesture gesture)
	{
        if (Methods.isPaused()) 
        { 
            return; 
        }

        if (isMovementDisabled)
        {
            return;
        }

		isTouchOver=false;
        if (axes == RotationAxes.MouseXAndY)
        {
            if (isZoomSlider)// this is the zoom slider part
            {
                // Slider branch: the vertical drag moves the slider by DeltaMove.y * deltaTime *
                // SloMoScale * rotTol, clamped between lowZRot and topZRot, and the zoom level is
                // then recomputed.
                tempY = gesture.DeltaMove.y * (Time.deltaTime * SloMoScale * scopeSlider.rotTol);

                float _tempPosY = scopeSlider.transform.localPosition.y + tempY;
                _tempPosY = Mathf.Clamp(_tempPosY, scopeSlider.lowZRot, scopeSlider.topZRot);
                scopeSlider.transform.localPosition = new Vector3(0, _tempPosY, 0);
                scopeSlider.UpdateZoomLevelStraight();
            }
            else if( ! MovementTutorialOverride) //this is the normal moveement
            {
				// Turn speed drops while zoomed: with defaultFOV 60, a field of view of 60 gives a
				// factor of 1, 25 gives 50 / 60 ≈ 0.83, and anything at or below 22.5 clamps to
				// 0.75.
				tempX = gesture.DeltaMove.x * (Time.deltaTime * SloMoScale * currentSensitivity) * Speed * (Mathf.Clamp(GetComponent<Camera>().fieldOfView * 2, defaultFOV * 0.75f, defaultFOV) / defaultFOV);
				tempY = gesture.DeltaMove.y  * (Time.deltaTime * SloMoScale * currentSensitivity) * Speed * (Mathf.Clamp(GetComponent<Camera>().fieldOfView * 2, defaultFOV * 0.75f, defaultFOV) / defaultFOV); 

				// Deltas build up in the targets. The rotation moves only a fraction
				// Time.deltaTime * SloMoScale toward them per drag event, so it eases instead of
				// jumping.
				TargetX += tempX;
				TargetY += tempY;
				LastX = tempX;
				LastY = tempY;

                rotationX = Mathf.LerpAngle(rotationX, TargetX, Time.deltaTime*SloMoScale);
                rotationY = Mathf.LerpAngle(rotationY, TargetY, Time.deltaTime * SloMoScale);

                // Only the pitch is clamped, to the minimumY and maximumY range. Yaw turns freely.
                rotationY = Constants.ClampAngle(rotationY, minimumY, maximumY);

                // The pitch is written negated, matching the negation in Start and OnFingerDown.
                Vector3 newRot = new Vector3(-rotationY, rotationX, 0);

                this.transform.localEulerAngles = newRot;
			}
        }
    }

	public void disableFireControl()
	{
		canFire = false;
	}

	public void enableFireControl()
	{
		canFire = true;
	}

	/// <summary>
	/// Maps one-based gun ids 1 to 4 to their stored rates. Any other id returns -1.
	/// </summary>
	public int getAirgunRate(int id)
	{
		if (id == 1)
		{
            return PreferenceManager.getAirGunRate1();
		}
		else if (id == 2)
		{
            return PreferenceManager.getAirGunRate2();
		}
		else if (id == 3)
		{
            return PreferenceManager.getAirGunRate3();
		}
		else if (id == 4)
		{
            return PreferenceManager.getAirGunRate4();
		}
		return -1;
	}

	/// <summary>
	/// Zeroes only the eased rotation state. TargetX, TargetY and the transform are left as they
	/// are until the next finger-down sync.
	/// </summary>
	public void resetRotations()
	{

        rotationX = rotationY = 0.0f;
	}
    /// <summary>
    /// Each one-based gun id owns two consecutive entries. For example, gun 3 uses gunSounds[4] and
    /// gunSounds[5].
    /// </summary>
    public void setSound(int selectedGun)
	{
        selectedGun--;

		cg1Sound = gunSounds [selectedGun*2];
		cg2Sound = gunSounds [selectedGun * 2+ 1];
	}


    /// <summary>
    /// When no enemy units remain, it ends the mission, hides the HUD and starts the killShot
    /// sequence. Otherwise it plays fire and hit effects on this enemy.
    /// </summary>
    public void PlayKillShot(RaycastHit pos, EnemyScript enemy, bool isSticky = false) {
		if (LMC.g_enemyUnitsRemaining < 1)
		{
			Constants.missionEnded = true;
			WeaponSway[] guns = Guns.GetComponentsInChildren<WeaponSway>();
			foreach (WeaponSway gun in guns)
			{
				gun.enabled = false;
			}

			// Stops every coroutine on this component, including the civilian-warning loop,
			// pending reloads, fire re-arming and slow-motion drain. canFire therefore stays
			// false.
			StopAllCoroutines();
			if (isZoomed)
			{
				ToggleZoom();
				isPlayZoomedAnimation = true;
			}

			// Resets both the time scale and SloMoScale, so any slow motion ends before the kill
			// shot sets its own time scale.
			Time.timeScale = SloMoScale = 1;

			_SniperAnimator.GetComponentInChildren<SkinnedMeshRenderer>().gameObject.SetActive(false);
			stickmanModel.gameObject.SetActive(true);

            // Stored for followBody, which keeps tracking this enemy after the kill.
            this.enemy = enemy;

            missionEndTime = Time.time;

            // Called again just before killShot starts, so no coroutine started above is still
            // running, and killShot itself is not stopped.
            StopAllCoroutines();

            KillShotCamera.Play("MoveToZeroX");
			
			
			hud.gameItems.SetActive(false);
			
			hud.hudItems.SetActive(false);



            if (!isSticky)
            {
                StartCoroutine(killShot(pos, false));
            }
            else
            {
                StartCoroutine(killShot(pos,isSticky));
            }
			
			hud.hudItems.SetActive(false);
			
		}
        else
        {
            if (!isZoomed)
            {
                _SniperAnimator.SetTrigger("Fire");
            }
            // This branch reads the shared hit field. OnTap filled it with the same ray result it
            // passed in as pos.
            if (isSticky)
            {
                GameObject _stickyLight = (GameObject)Instantiate(_bulletType.StickbulletLight, new Vector3(hit.point.x, hit.point.y, hit.point.z), Quaternion.identity);
                _stickyLight.transform.parent = enemy.transform;
                Destroy(_stickyLight, 2f);
                StartCoroutine(StickyBulletExplosion(new Vector3(hit.point.x, hit.point.y, hit.point.z),enemy));
            }
			if(enemy.isRobotEnemy)
			{

				GameObject electricEffect = PoolHandler.Instance.CreateElectricEffect(hit.point);
				electricEffect.transform.parent = enemy.gameObject.GetComponentInChildren<DummyScript>().transform;
				electricEffect.transform.localPosition = Vector3.zero;
				electricEffect.gameObject.SetActive(true);
				Destroy(electricEffect,2f);

			}
			else
			{
				BloodSplatScript splat = PoolHandler.Instance.CreateSplat(hit.point);
				splat.transform.parent = enemy.transform;
				splat.gameObject.SetActive(true);
                splat.playSplat();
			}
        }
    }

    /// <summary>
    /// Before the final kill shot, missionEndTime is still 0, so the result is the negated start
    /// time.
    /// </summary>
    public float getMissionCompleteTime()
    {
        return missionEndTime - missionStartTime;
    }

    public int getTotalBulletsFired()
    {
        return bulletsFired;
    }
	
	/// <summary>
	/// Sets off the sticky light under the enemy 1.8 s after the hit, just before the light's 2 s
	/// Destroy.
	/// </summary>
	IEnumerator StickyBulletExplosion(Vector3 _position, EnemyScript enemy)
    {
        yield return new WaitForSeconds(1.8f);
        enemy.GetComponentInChildren<StickyBulletLight>().explode();
    }

    /// <summary>
    /// Plays the final kill in three time phases: near-freeze while the bullet covers the first two
    /// thirds of the distance, a ramp toward 0.75 speed, then normal speed for the death effects.
    /// The bullet's tween runs on estimated time, so its 3.2 s flight keeps its pace while the time
    /// scale changes.
    /// </summary>
    IEnumerator killShot(RaycastHit hit, bool isSticky = false )
    {
        Constants.KillShotActive = true;
        GameObject maincamera = GameObject.FindGameObjectWithTag("MainCamera");

        if (isSticky)
        {
            _bulletType.NormalBullet.SetActive(false);
            _bulletType.StickyBullet.SetActive(true);
        }
        // Shrinks the main camera's clip range while this camera is turned off and the kill-shot
        // camera animation plays.
        maincamera.GetComponent<Camera>().farClipPlane = 1f;
        maincamera.GetComponent<Camera>().nearClipPlane = 0.3f;
        KillshotPlaying = true;

        isMovementDisabled = true;
        if (Constants.Selected_Level == Sniper3DGameplayTutorialManager.ZoomInShootTutorialNum && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial2())
        {
            FindObjectOfType<Sniper3DGameplayTutorialManager>().DisableAll();
        }
        if (Constants.Selected_Level == Sniper3DGameplayTutorialManager.SlowMoTutorialNum && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial3())
        {
            FindObjectOfType<Sniper3DGameplayTutorialManager>().DisableAll();
        }

        if (SoundManager.GetInstance())
        {
            SoundManager.GetInstance().StopSound(SoundManager.Sound.BG_MUSIC2);
        }
                                           
        if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial())
        {
            FindObjectOfType<Sniper3DGameplayTutorialManager>().Elimination.gameObject.SetActive(false);

            Constants.EventTutorialString += ":TapFire2";
            Constants.LogGAEvent(Constants.EventTutorialString);
        }

		// Places the muzzle burst point on the selected gun before the bullet flies.
		Sniper3DCannonEmitPoint cannonEmission = GunsSection [GunSelected].GetComponentInChildren<Sniper3DCannonEmitPoint>();
		cannonEmission.SetCannonEmitPoint();

        Time.timeScale = 0.005f;
		Constants.DontPause = true;
		// The bullet aims 0.1 units above the hit point.
		Vector3 pos = new Vector3(hit.point.x,hit.point.y+0.1f,hit.point.z);
        Vector3 origPos = killShotBullet.transform.position;


        GetComponent<Camera>().enabled = false;

        #region motion behind Time.scale->0.01f after enemy.hp==0
        killShotBullet.SetActive(true);

        if(isSticky)
        {
            KillShotCamera.Play("KillshotCamera2");
        }
        else if(!isPlayZoomedAnimation)
        {
			KillShotCamera.Play(KillShotAnimations[0]);
        }
        else
        {
			KillShotCamera.Play(KillShotAnimations[2]);
        }


        // Moves Fire Burst up to the bullet's parent so it stays behind when the bullet tweens
        // away.
        Transform fireBurst = killShotBullet.transform.FindChild("Fire Burst");
        fireBurst.parent = killShotBullet.transform.parent;
        #endregion
        yield return new WaitForSeconds(0.002f);

        LeanTween.move(killShotBullet, pos, 3.2f).setEase(LeanTweenType.easeInQuad).setOnComplete(killShotAnimFinish).useEstimatedTime = true;
        Time.timeScale = 0.01f;
        yield return new WaitForSeconds(0.002f);

		Vector3 initialEulers = enemy.transform.rotation.eulerAngles;
		float stopWatch = 0f;
        // Measured after the tween starts. For example, with 30 units to cover, the first phase
        // lasts until the bullet is within 10 units.
        float OneThirdDistance = Vector3.Distance(killShotBullet.transform.position, pos) / 3;
		BloodSplatScript bloodSplat=null;

		GameObject _electricEffect=null;

		if(enemy.isRobotEnemy)
		{
			_electricEffect  = PoolHandler.Instance.CreateElectricEffect(hit.point);
			_electricEffect.transform.parent = enemy.gameObject.GetComponentInChildren<DummyScript>().transform;
			_electricEffect.transform.localPosition=Vector3.zero;
		}
		else 
		{
            // The splat or electric effect is created now but activated only after the hit,
            // parented to the enemy so it follows the body.
            bloodSplat = PoolHandler.Instance.CreateSplat(pos);
			bloodSplat.transform.parent = enemy.transform;
		}

		bool isClimber = enemy.GetComponent<Sniper3DClimberZombie>()!=null;

        if(enemy.GetComponent<BossBehaviour>())
        {
            enemy.GetComponent<BossBehaviour>().HaltAnim();
        }

        // First phase: the time scale rises by Time.deltaTime * 2 each frame. Because deltaTime is
        // scaled, it grows slowly while time is near frozen.
        while (Vector3.Distance(killShotBullet.transform.position, pos) > OneThirdDistance)
        {
            stopWatch += Time.deltaTime;
			// The shadow distance follows the bullet so shadows stay sharp near it.
			QualitySettings.shadowDistance = Vector3.Distance(killShotBullet.transform.position, pos) + 0.5f;
            yield return null;

            Time.timeScale += Time.deltaTime*2;
        }
        yield return new WaitForSeconds(0.1f);


        // Second phase: +0.24 per frame until at least 0.75. For example, 0.1 climbs through 0.34
        // and 0.58 to 0.82, and is then set to exactly 0.75.
        while (Time.timeScale < 0.75f)
        {
			QualitySettings.shadowDistance = Vector3.Distance(killShotBullet.transform.position, pos) + 0.5f;
			Time.timeScale += 0.24f;
            yield return null;
        }
        Time.timeScale = 0.75f;
		// Third phase: waits until the bullet is within 0.01 of its target, which is where the
		// tween ends.
		while (Vector3.Distance(killShotBullet.transform.position, pos) > 0.01f)
        {
			QualitySettings.shadowDistance = Vector3.Distance(killShotBullet.transform.position, pos) + 0.5f;
            stopWatch += Time.deltaTime * 2;
            yield return null;
        }

		BulletHitSound.Play();

        if (isSticky)
        {
            // Sticky shot: bakes the enemy's current skinned pose into a separate mesh collider
            // object at the same position and rotation, hides the bullet mesh and shrinks its
            // light, then explodes the light after 2 s.
            if(enemy.currentMeshState != null)
            {
                Mesh _currentmesh = new Mesh();
                enemy.currentMeshState.BakeMesh(_currentmesh);

                MeshCollider _mesh_collider = new GameObject
                {
                    name = "CurrentEnemyPosture",
                    transform =
                    {
                        position = enemy.currentMeshState.gameObject.transform.position,
                        rotation = enemy.currentMeshState.gameObject.transform.rotation,
                        localScale = new Vector3(1f, 1f, 1f),
                        parent = null
                    }
                }.AddComponent<MeshCollider>();
                _mesh_collider.sharedMesh = _currentmesh;
            }

            _bulletType.StickyBullet.GetComponentInChildren<MeshRenderer>().enabled = false;
            Light bulletLight = _bulletType.StickyBullet.GetComponentInChildren<Light>();
            bulletLight.range = 2;

            yield return new WaitForSeconds(2f);

            KillShotCamera.Play(KillShotAnimations[2]);

            bulletLight.gameObject.GetComponent<StickyBulletLight>().explode();
            _bulletType.StickyBullet.SetActive(false);
        }


		// Restores a fixed shadow distance, then plays the death, camera follow and impact
		// effects.
		QualitySettings.shadowDistance = 6f;
		enemy.playDeathAnimation();

		StartCoroutine("followBody");
		if(enemy.isRobotEnemy)
		{

			_electricEffect.gameObject.SetActive(true);
		}
		else
		{
            PoolHandler.Instance.showSplat(pos);
            bloodSplat.gameObject.SetActive(true);
            bloodSplat.playSplat();
		}

		killshotShell.gameObject.GetComponent<Renderer>().enabled = false;
        if (SoundManager.GetInstance())
        {
            SoundManager.GetInstance().Play(SoundManager.Sound.COMPLETE);
        }
        // Full speed returns 0.1 s later, and pausing is allowed again.
        yield return new WaitForSeconds(0.1f);
		Time.timeScale = 1f;
		Constants.DontPause = false;
    }
	/// <summary>
	/// Moves the DummyScript helper one level up so it stops following this camera. After 1 s it
	/// turns the kill-shot camera toward the enemy's DummyScript child until the angles are within
	/// 3 or the camera is within 1 unit of it.
	/// </summary>
	IEnumerator followBody()
	{
		
		dummy = GetComponentInChildren<DummyScript>();
		dummy.transform.parent = dummy.transform.parent.parent;
		
		
		yield return new WaitForSeconds(1);
		
		dummy.transform.LookAt(enemy.GetComponentInChildren<DummyScript>().transform.position);

        Vector3 dumyScrptOnEnemy = enemy.GetComponentInChildren<DummyScript>().transform.position;

		while (Vector3.Distance(KillShotCamera.transform.rotation.eulerAngles, dummy.transform.rotation.eulerAngles) > 3 && Vector3.Distance(KillShotCamera.transform.position, dumyScrptOnEnemy)>1)
		{
			dummy.transform.LookAt(enemy.GetComponentInChildren<DummyScript>().transform.position);
			// Eases a fraction Time.deltaTime * 2 of the way toward the helper's look rotation
			// each frame.
			KillShotCamera.transform.rotation = Quaternion.Lerp(KillShotCamera.transform.rotation, dummy.transform.rotation, Time.deltaTime * 2);
			yield return new WaitForEndOfFrame();
		}

		yield return new WaitForSeconds(0.5f);
		
		
	}

	/// <summary>
	/// Aims at the first object in go's children that has a BoxCollider, then starts turning toward
	/// it.
	/// </summary>
	public void LookAtEnemy(GameObject go)
	{
		enemytoLook = go.GetComponentInChildren<BoxCollider>().gameObject;
		
		StartCoroutine("LookAtEnemyCoRoutine");
	}
	
	/// <summary>
	/// Detaches the EmptyScript helper and uses it to compute the look rotation. It eases this
	/// transform toward that rotation and its local x toward 0.44 until the angles are within 0.5
	/// or the target becomes inactive.
	/// </summary>
	IEnumerator LookAtEnemyCoRoutine()
	{
		
		
		es = GetComponentInChildren<EmptyScript>();
		es.transform.parent = es.transform.parent.parent;
		
		es.transform.LookAt(enemytoLook.transform.position);
		
		while ( Vector3.Distance(transform.rotation.eulerAngles, es.transform.rotation.eulerAngles) > 0.5f && enemytoLook.activeInHierarchy)
		{
			transform.rotation = Quaternion.Lerp(transform.rotation ,es.transform.rotation, Time.deltaTime * 3);
			transform.localPosition = Vector3.Lerp(transform.localPosition, new Vector3(0.44f, transform.localPosition.y, transform.localPosition.z), Time.deltaTime * 3);

			es.transform.LookAt(enemytoLook.transform.position);
			yield return null;
		}
		
		yield return new WaitForSeconds(0.1f);
		
		
	}

    /// <summary>
    /// Completion callback of the bullet tween started in killShot.
    /// </summary>
    void killShotAnimFinish()
	{
		waiting = false;
	}

    /// <summary>
    /// Starts play from the begin screen: draws the gun, runs any pending tutorial prompt, unlocks
    /// movement and the HUD, and logs analytics.
    /// </summary>
    public void OnBeginPressed()
    {
        beginScreen.SetActive(false);
		
        SingeltonBase<GAManager>.Instance.LogDesignEvent("Mission"+ Constants.Selected_Level.ToString() + ":Details:Start");
        Debug.Log("Mission" + Constants.Selected_Level.ToString() + ":Details:Start");
		
        _SniperAnimator.SetTrigger("DrawGun");

        //when double mission unit platys for the first time
        if (Constants.DoubleFoldBegin)
        {
            promoPanel.gameObject.SetActive(false);
            Constants.DoubleFoldBegin = false;
            FindObjectOfType<HudScript>().ShowMissionDetailDialog(true);
            return;
        }

        if (Constants.Selected_Level == Sniper3DGameplayTutorialManager.ZoomShootTutorialNum && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial())
        {
            FindObjectOfType<Sniper3DGameplayTutorialManager>().ForceDrag();
        }
        else if (Constants.Selected_Level == Sniper3DGameplayTutorialManager.ZoomInShootTutorialNum && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial2())
        {
            FindObjectOfType<Sniper3DGameplayTutorialManager>().ForceZoomButton();
        }
        else if (Constants.Selected_Level == Sniper3DGameplayTutorialManager.SlowMoTutorialNum && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial3())
        {
            FindObjectOfType<Sniper3DGameplayTutorialManager>().ForceZoomButton();
        }

        Constants.BeginPressed = false;
        Constants.BeginPressed = true;
        isMovementDisabled = false;
        beginScreen.SetActive(false);
        hud.hudItems.SetActive(true);
        hud.gameItems.SetActive(true);
        hud.updateHUD();

        Constants.AppendIfContainsAndLog(ref Constants.EventTutorialString,":Begin", "Welcome");
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Begin", ":Play");
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":PlayArea", ":Play");

        if (Constants.LevelType != null)
        {
            // Survival levels log no mission number. Other levels log Selected_Level - 1, for
            // example "Mission3" for level 4.
            Constants.LogGAEvent(string.Format("{0}:Mission{1}:Begin", Constants.LevelType, (Constants.LevelType.Equals(Sniper3DLevelWindow.LevelType.Survival.ToString()) ? string.Empty : (Constants.Selected_Level - 1).ToString())));
        }

        SingeltonBase<GAManager>.Instance.LogProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Start, "StickmanEnv", "Start", "Mission" + (Constants.Selected_Level - 1), 0);
    }

    /// <summary>
    /// Plays the draw animation, then the reload sound 1.5 s later.
    /// </summary>
    void enableSniperShootMode()
    {
        _SniperAnimator.SetTrigger("DrawGun");
        Invoke("playReloadSound", 1.5f);
    }

    public void OnBeginPressedOld()
    {
        
    }
   

    /// <summary>
    /// True only for gun ids 8 to 11 and 20 to 23.
    /// </summary>
    public bool isSpecialGun(int gunId) {
        return gunId == 8 || gunId == 9 || gunId == 10 || gunId == 11 || gunId == 20 || gunId == 21 || gunId == 22 || gunId == 23;
    }

    /// <summary>
    /// CurrentGun is one-based, so this picks the sound at index GunSelected.
    /// </summary>
    void loadGunSound()
    {
        currentGunSound = gunSounds[CurrentGun - 1].gameObject;
    }

    /// <summary>
    /// Serializable so the bullet references show and save in the inspector as the _bulletType
    /// field.
    /// </summary>
    [Serializable]
    public struct BulletType
    {
        public GameObject NormalBullet;
        public GameObject StickyBullet;
        public GameObject StickyBulletExplosion;
		public GameObject StickbulletLight;
    }

    /// <summary>
    /// Pushes whatever the aim ray hits with a horizontal impulse: the hit rigidbody if its
    /// collider has a CharacterJoint, otherwise the first rigidbody under ragDoll.
    /// </summary>
    public void PerformRaycast(GameObject ragDoll)
    {
        if (Physics.Raycast(bulletCastPoint.position, transform.forward, out hit))
        {
            Vector3 pushRagdollDir = this.transform.forward;
            // Dropping y without normalizing makes the push weaker when aiming up or down. For
            // example, at 30 degrees pitch the impulse is about 100 * cos 30 ≈ 87.
            pushRagdollDir = new Vector3(pushRagdollDir.x, 0, pushRagdollDir.z);

            if (hit.collider.gameObject.GetComponent<CharacterJoint>())
            {

                hit.rigidbody.AddForce(pushRagdollDir * 100, ForceMode.Impulse);

            }
            else
            {

                if (ragDoll && ragDoll.GetComponentInChildren<Rigidbody>())
                {
                    ragDoll.GetComponentInChildren<Rigidbody>().AddForce(pushRagdollDir * 100, ForceMode.Impulse);
                }
            }
        }
    }

    /// <summary>
    /// Slows the game to 0.1 while the player's animator runs on unscaled time. SloMoScale 15 makes
    /// delta-time-based aiming and zooming 1.5 times real speed. Outside the tutorial this drains
    /// the slow-motion bar. In the tutorial it plays the sound only, and the Invoke's 2 scaled
    /// seconds last about 20 real seconds at this time scale.
    /// </summary>
    public void StartSloMo()
    {
        _SniperAnimator.updateMode = AnimatorUpdateMode.UnscaledTime;
        Time.timeScale = 0.1f;
        SloMoScale = 15f;
        if (Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial3())
        {
            StartCoroutine("ConsumeSloMo");
        }
        else
        {
            SloMoSound.pitch = 0.3f;
            SloMoSound.Play();
            Invoke("PauseSloMoSound",2);
        }
    }

    private void PauseSloMoSound()
    {
        SloMoSound.Stop();
    }

    /// <summary>
    /// Drains the SloMoTime budget by Time.deltaTime * SloMoScale per frame: at timeScale 0.1 and
    /// scale 15 that is 1.5 per real second, so 15 lasts about 10 real seconds. The slow-motion
    /// sound pitch rises meanwhile, and time returns to normal when the budget runs out.
    /// </summary>
    IEnumerator ConsumeSloMo()
    {
		#region AUDIO_DIFFICULT
		currentGunSound.GetComponent<AudioSource>().pitch=0.5f;
		SloMoSound.pitch = 0.3f;
		SloMoSound.Play();
		#endregion
       
        float timer = SloMoTime;

        while (timer > 0)
        {
			#region AUDIO SLOMO_PITCH
			SloMoSound.pitch+=Time.deltaTime*SloMoScale/40f;
			#endregion
            timer -= Time.deltaTime * SloMoScale;
            hud.BreatherBar.fillAmount = timer / SloMoTime;

            yield return new WaitForEndOfFrame();
        }

        StopSloMo();

		currentGunSound.GetComponent<AudioSource>().pitch=1f;
    }

    /// <summary>
    /// After StopSloMo, SloMoScale is 1, so the bar refills over about SloMoRefillTime scaled
    /// seconds before slow motion is allowed again.
    /// </summary>
    IEnumerator RefillSloMo()
    {
        float timer = 0;

        while (timer < SloMoRefillTime)
        {
            timer += Time.deltaTime * SloMoScale;
            hud.BreatherBar.fillAmount = timer / SloMoRefillTime; 

            yield return new WaitForEndOfFrame();
        }


        hud.AllowSloMo();
    }

    /// <summary>
    /// Restores normal time and animator timing, then starts refilling the bar.
    /// </summary>
    public void StopSloMo()
    {
        _SniperAnimator.updateMode = AnimatorUpdateMode.Normal;
        Time.timeScale = 1f;
        SloMoScale = 1f;

        StartCoroutine("RefillSloMo");
    }

    /// <summary>
    /// Starts a reload even if rounds remain or a reload is already running, without the sound or
    /// zoom handling that OnTap adds.
    /// </summary>
    public void reloadTheGun()
    {
        StartCoroutine(drawNow());
        StartCoroutine("reloadBullets");
    }

    /// <summary>
    /// Returns the most recent drag deltas. They are zero until the first drag and are not cleared
    /// when dragging stops.
    /// </summary>
    public Vector2 GetDragAxis()
    {
        return new Vector2(tempX, tempY);
    }
}
