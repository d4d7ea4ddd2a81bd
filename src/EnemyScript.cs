/*
 * Drives one enemy, civilian, vehicle or biker: its health, damage, death effects, movement and
 * firing at the player. onSpawn copies spawn data, resets state and starts a movement coroutine
 * chosen by mission type. The stand-and-deliver coroutines call startFiring once in range, and
 * startFiring leads to the startFire loop that hurts the player every fireRate seconds. setDamage
 * lowers health, and at zero it stops the coroutines, disables the collider and agent, plays death
 * effects and raises events. The private isAlive flag ends the polling loops, while the static
 * events and StopAllCars are shared by every instance.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class EnemyScript : MonoBehaviour
{
    /// <summary>
    /// These are passed to the int overload of Random.Range, which excludes its maximum, so
    /// distanceOffset is a whole number from 1 to 9.
    /// </summary>
    private const int MIN_RAND_STOP = 1;
    private const int MAX_RAND_STOP = 10;

    private const float EXIT_DISTANCE_OFFSET = 5f;   //	value used with distance to calculate when enemy is 
                                                     // exiting and should be recycled

    public bool isRobotEnemy;
    public SkinnedMeshRenderer currentMeshState;
    public bool isDriver;
    /// <summary>
    /// Set through SetIsHeadShot; playDeathAnimation uses it to choose between the head-shot and
    /// body death animation sets.
    /// </summary>
    bool isHeadShot;

    public bool isBiker;
    public bool isBikerHasRagDoll;
    public GameObject bike;
    public UnityStandardAssets.Vehicles.Car.WheelEffects bikeSteeringWheel;
    private Sniper3DEnemyHandler enemyhandler;
    /// <summary>
    /// Read once from Sniper3DEnemyHandler in Start; the kill analytics event reports it minus the
    /// remaining count. For example, 5 total and 3 remaining gives "EnemyKilled2".
    /// </summary>
    private int TotalEnemiesInLevel;

    /// <summary>
    /// Scales the drag and forward push given to the bike after its biker dies; 0 gives no drag and
    /// no push.
    /// </summary>
    [Range(0, 1)]
    public float BikeDownForceMultiplier = 1f;
    /// <summary>
    /// Extra random distance added to myData.stopDistance, so agent-driven enemies open fire at
    /// slightly different ranges.
    /// </summary>
    private float distanceOffset = 0;
    public bool IsCop = false;

    /// <summary>
    /// These events are static, so a subscriber hears from every enemy instance, not just one.
    /// </summary>
    public static event System.Action OnEnemyKilled;
    public static event System.Action OnEnemyExit;
    public static event System.Action OnCivilianKilled;
    public static event System.Action OnDriverKilled;
    public static event System.Action OnStaticTargetReached;
    /// <summary>
    /// Raised only on the first lethal hit to a non-civilian, and it passes the dying enemy to the
    /// handler.
    /// </summary>
    public event System.Action<EnemyScript> OnEnemyDead;

    /// <summary>
    /// Start copies this into health, while onSpawn overwrites it from the spawn data;
    /// updateHealthBar divides by it.
    /// </summary>
    public float MAX_HEALTH;

    /// <summary>
    /// Mirror of myData.health, refreshed on every setDamage call.
    /// </summary>
    public float currentHealth;


    public Canon gun;

    public GameObject healthBar;

    public float rotationSpeed;
    public GameObject target;
    public Transform[] Targets;
    public bool targetIsMoving = false;
    public float targetDistanceThreshold = 4f;

    /// <summary>
    /// Holds health, move speed, stop distance, fire rate and damage and recycle delay; onSpawn
    /// overwrites it with copyValues.
    /// </summary>
    [SerializeField] protected EnemyDO myData = new EnemyDO();
    private Bullet hitBullet;

    private PlayerScript playerScript;
    private bool isFiring = false;

    /// <summary>
    /// When no NavMeshAgent is present this stays null, and the "Simple" transform-driven movement
    /// coroutines are used instead.
    /// </summary>
    private NavMeshAgent self;
    private float distance;
    private RaycastHit hit;
    public Transform firePosition;
    public GameObject MuzzleFlash;
    public GameObject fireComponent;

    public GameObject Head;

    /// <summary>
    /// The flash's original scale, cached so each shot restarts the flash at full size after the
    /// tween has shrunk it to zero.
    /// </summary>
    private Vector3 MuzzleScale;

    public AudioSource deathSound;
    private HudScript hud;

    public bool isRayCastFire;

    private Transform exitTransform;
    public ModelAnimatorScript animScript;
    public bool deathAnimFix;
    public bool isSoldier;
    public AudioSource[] randomSoldierSounds;
    public float behaviourStartDelay = 0f;
    public bool isCivilian;
    private bool started;
    private Vector3 lastPos;
    private float pDistance;
    public bool isVehical = false;

    /// <summary>
    /// Cleared on death and in playDeathAnimation; every polling coroutine checks it to stop.
    /// </summary>
    private bool isAlive = true;
    public bool IsAlive = true;

    public bool IsDead { get; set; }

    /// <summary>
    /// Runs once as a coroutine. It finds the enemy handler, caches components, marks the head
    /// collider and resets firing state. The Hud lookup and the reset of health to MAX_HEALTH only
    /// happen after the first frame ends.
    /// </summary>
    private IEnumerator Start()
    {
        enemyhandler = FindObjectOfType<Sniper3DEnemyHandler>();
        if (enemyhandler)
        {
            TotalEnemiesInLevel = enemyhandler.totalEnemies;
        }

        // A null agent marks the first initialisation; onSpawn uses the same test, and whichever
        // runs first caches the agent.
        if (self == null)
        {
            self = gameObject.GetComponent<NavMeshAgent>();
            playerScript = FindObjectOfType<PlayerScript>();
            if (MuzzleFlash != null)
            {
                MuzzleScale = MuzzleFlash.transform.localScale;
            }
        }
        // StopAllCars is static, so any enemy starting clears it for all of them.
        StopAllCars = false;
        var colliders = GetComponentsInChildren<BoxCollider>();
        foreach (var collider in colliders)
        {
            // Any child BoxCollider whose name contains "head", ignoring case, is renamed "Head";
            // if several match, the last one becomes Head.
            if (collider.name.ToLower().Contains("head"))
            {
                collider.name = "Head";
                Head = collider.gameObject;
                if (this is EnemySoldierScript)
                {
                    ((EnemySoldierScript)this).HeadArea = collider.gameObject;
                }
            }
        }
        isAlive = true;
        isFiring = false;

        if (Head != null)
        {
            Head.SetActive(true);
        }
        yield return new WaitForEndOfFrame();
        hud = GameObject.FindGameObjectWithTag("Hud").GetComponent<HudScript>();
        if (self != null)
        {
            distanceOffset = Random.Range(MIN_RAND_STOP, MAX_RAND_STOP);
        }

        myData.health = MAX_HEALTH;
        currentHealth = myData.health;
    }

    public float walkThreshold = 10f;

    public float runThreshold = 20f;

    public bool shouldAnimateRunAutomatically = true;

    private IEnumerator WaitOnBeginButton()
    {
        while (!Constants.BeginPressed)
        {
            yield return new WaitForSeconds(0.1f);
        }
        if (Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial() && Constants.Selected_Level != 2)
        {
            startFiring();
        }
    }

    /// <summary>
    /// Flips between -1 and 1 each frame in SADmoveToTargetSimple, nudging x by plus and then minus
    /// 0.000001, so two frames add up to no movement.
    /// </summary>
    private float offsetForShake = -1;

	void Update()
	{
	}

	public bool makeParentNull = true;

	/// <summary>
	/// After behaviourStartDelay it either heads for the single target or, with no usable target,
	/// wanders among Targets.
	/// </summary>
	public IEnumerator StartBehaviour()
	{
		started = true;

		yield return new WaitForSeconds (behaviourStartDelay);

		if (self != null) {
			if (target != null && self.enabled) {
			
				self.SetDestination (target.transform.position);

				// When the target is not moving, the destination is set once and the coroutine
				// ends.
				if (targetIsMoving) {
					while (isAlive) {
						yield return new WaitForSeconds (0.5f);

						if (!isAlive)
							break;

						// Re-paths every 0.5 s while farther than targetDistanceThreshold. With a
						// threshold of 4, a distance of 3.5 ends the chase.
						if (Vector3.Distance (transform.position, target.transform.position) > targetDistanceThreshold) {
						
							self.SetDestination (target.transform.position);

						} else {

							self.Stop ();

							EnemyScript en = target.GetComponent<EnemyScript> ();

							if (en != null && en.isAlive) {
								
								// Automatic run animation is suspended for the roughly one second
								// of the attack, and 1000 damage lands halfway through it.
								shouldAnimateRunAutomatically = false;
								ModelAnimatorScript anim = GetComponent<ModelAnimatorScript> ();
								anim.playAnim (ANIMSTATES.Infantry.ATTACK);

								yield return new WaitForSeconds (0.5f);

								en.setDamage (1000, target.transform.position);

								yield return new WaitForSeconds (0.5f);
								shouldAnimateRunAutomatically = true;
							}

							// OnStaticTargetReached is raised even when the target had no
							// EnemyScript or was already dead.
							if (OnStaticTargetReached != null) {
								OnStaticTargetReached ();
							}

							break;
						}
					}
				}
			
			} else if (Targets.Length > 0) {

				// The int Random.Range excludes its maximum, so any index from 0 to Length-1 can
				// be picked.
				Transform _target = Targets [Random.Range (0, Targets.Length)];
				while (IsAlive) {
					
					yield return new WaitForSeconds (0.5f);

					if (!isAlive)
						break;

					if (Vector3.Distance (transform.position, _target.transform.position) > targetDistanceThreshold) {
						self.SetDestination (_target.transform.position);
					} else {
						self.Stop ();
						// Pauses a random 1 to 4 seconds, then picks a new waypoint, which may be
						// the same one again.
						yield return new WaitForSeconds (Random.Range (1f, 4f));
						_target = Targets [Random.Range (0, Targets.Length)];
					}
				}
			}
		}
	}

	public void StartStaticBehaviour()
    {        
        // Started by name, so StopCoroutine with the same string can cancel it.
        StartCoroutine ("StaticBehaviourCoRoutine");
    }
    /// <summary>
    /// Never moves the enemy; it polls every 0.5 s until the target comes within the threshold,
    /// then damages it and raises the event once.
    /// </summary>
    IEnumerator StaticBehaviourCoRoutine()
    {
        yield return new WaitForSeconds(behaviourStartDelay);

        if (target != null)
        {
            while (isAlive)
            {
                yield return new WaitForSeconds(0.5f);

                if (!isAlive)
                    break;

                if (Vector3.Distance(transform.position, target.transform.position) > targetDistanceThreshold)
                {

                }
                else
                {
                    EnemyScript en = target.GetComponent<EnemyScript>();

                    if (en != null && en.isAlive)
                    {                        
                        en.setDamage (1000, target.transform.position);
                    }

                    if (OnStaticTargetReached != null)
                    {
                        OnStaticTargetReached();
                    }

                    break;
                }
            }
        }
    }
	/// <summary>
	/// Prepares a spawned enemy: it counts the spawn, copies the data and re-enables the collider
	/// and head that death turns off. On first use it caches the agent and takes the
	/// "Player"-tagged object as target. It then starts the movement coroutine for the current
	/// mission type.
	/// </summary>
	public void onSpawn (EnemyDO pData, Transform exitTransform)
	{
		Constants.totalSpawn++;
        myData.copyValues (pData);

		if (self == null) {
			self = gameObject.GetComponent<NavMeshAgent> ();
            target = GameObject.FindGameObjectWithTag("Player");
			playerScript = target.GetComponent<PlayerScript> ();
			if (MuzzleFlash != null) {
				MuzzleScale = MuzzleFlash.transform.localScale;
			}
		}
		// Makes the spawn data's health the reference value for the health bar ratio.
		MAX_HEALTH = myData.health;
		if (self != null) {
			self.speed = myData.moveSpeed;
		}
		isAlive = true;
		isFiring = false;
		this.GetComponent<Collider> ().enabled = true;
		if (Head != null) {
			Head.SetActive (true);
		}
		hud = GameObject.FindGameObjectWithTag ("Hud").GetComponent<HudScript> ();

		// Without level data no movement coroutine is started, so the enemy stays idle.
		if (LMC.currentLevelData != null) {
			switch (LMC.currentLevelData.missionType) {
			case LevelData.MissionType.StandAndDeliver:
				{
					if (self != null) {
						self.enabled = true;
						self.stoppingDistance = 0f;
						distanceOffset = Random.Range (MIN_RAND_STOP, MAX_RAND_STOP);
						self.SetDestination (target.transform.position);
						// Started by name so stopMovement can later stop it by the same string.
						StartCoroutine ("SADmoveToTargetNavMesh");
					} else {
						transform.LookAt (target.transform);
						StartCoroutine ("SADmoveToTargetSimple");
					}
					break;
				}

			case LevelData.MissionType.PointAtoB:
				{
					if (self != null) {
						self.enabled = true;
						self.stoppingDistance = 0f;
						StartCoroutine ("PABmoveToTargetNavMesh");
					} else {
						StartCoroutine ("PABmoveToTargetSimple");
					}
					break;
				}
			}
		}

        if (isSoldier)
		{
			// Values run from 0 to 99, so values above 80 (81 to 99) give a 19 in 100 chance of a
			// soldier sound.
			int _chance = Random.Range(0, 100);
			if (_chance>80)
			{
				Methods.playSound(randomSoldierSounds[Random.Range(0, randomSoldierSounds.Length)]);
			}
		}
	}

	/// <summary>
	/// Each frame, while the player lives and gameplay is not over, it walks the agent toward the
	/// target until within stopDistance plus distanceOffset, then stops and fires. For example, 20
	/// plus 3 means firing starts at 23 units. While firing it stops steering, and once the player
	/// dies or play ends it stops firing and ends itself.
	/// </summary>
	IEnumerator SADmoveToTargetNavMesh()
	{
		while (true)
		{

            yield return new WaitForEndOfFrame();
            if (target != null)
			{
				if (!playerScript.isPlayerDead () && !LMC.gameplayOver)
				{
					if (!isFiring)
					{

						distance = Vector3.Distance(target.transform.position, transform.position);

						if (distance <= myData.stopDistance + distanceOffset)
						{
							if (!isFiring)
							{
								self.Stop();
								startFiring();
							}
						}
						else {
								self.destination = target.transform.position;
						}
					}
				} 
				else
				{
					if (isFiring)
					{
						stopFiring();
						if (self != null)
						{
							self.Stop();
						}
						StopCoroutine("SADmoveToTargetNavMesh");
					}
				}
			}			
			yield return Methods._sync(this);
        }
	}

    /// <summary>
    /// True when the agent is within stoppingDistance of its destination and either holds a path or
    /// has stopped moving.
    /// </summary>
    protected bool pathComplete()
    {
        if (Vector3.Distance(self.destination, self.transform.position) <= self.stoppingDistance)
        {
            if (self.hasPath || self.velocity.sqrMagnitude == 0f)
            {              
                return true;
            }
        }

        return false;
    }

	/// <summary>
	/// Movement without an agent: it turns toward the target by rotationSpeed times deltaTime and
	/// walks forward at moveSpeed. Unlike the agent path, it fires at plain stopDistance with no
	/// random offset.
	/// </summary>
	IEnumerator SADmoveToTargetSimple()
	{
		while (true) {

            yield return new WaitForEndOfFrame ();
			offsetForShake *= -1f;
			transform.Translate (0.000001f * offsetForShake,0f,0f);

			if (target != null) {
				if (!playerScript.isPlayerDead () && !LMC.gameplayOver) {
					distance = Vector3.Distance (target.transform.position, transform.position);

					if (distance > myData.stopDistance) {

						transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (target.transform.position - transform.position), rotationSpeed * Time.deltaTime);
						transform.position += transform.forward * myData.moveSpeed * Time.deltaTime;
					} else {

						if (!isFiring) {
							transform.LookAt (target.transform.position);
							startFiring ();
						}
					}

				} else {
					if (isFiring) {
						stopFiring ();
						StopCoroutine ("SADmoveToTargetSimple");
					}
				}
			}
			yield return Methods._sync (this);
		}
	}

	private int DieAfterSeconds;

	/// <summary>
	/// Steers the agent at the target each frame and recycles the enemy once within
	/// EXIT_DISTANCE_OFFSET. The loop ends on player death, enemy death or game over, and then the
	/// agent is stopped.
	/// </summary>
	IEnumerator PABmoveToTargetNavMesh()
	{
		var distance = Vector3.Distance (transform.position, target.transform.position);
		while (!playerScript.isPlayerDead () && isAlive && !LMC.gameplayOver) {
			
			yield return new WaitForEndOfFrame ();
			self.destination = target.transform.position;

			// The distance was measured before this frame's move, so the exit check trails the
			// position by one frame.
			if (distance <= EXIT_DISTANCE_OFFSET) {
				
				PABRecycle ();
			}
			distance = Vector3.Distance (transform.position, target.transform.position);

			yield return Methods._sync (this);
		}

		self.Stop ();
	}

	IEnumerator PABmoveToTargetSimple()
	{
		var distance = Vector3.Distance (transform.position, target.transform.position);
		while (!playerScript.isPlayerDead () && isAlive && !LMC.gameplayOver) {
			
			yield return new WaitForEndOfFrame ();
			transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (target.transform.position - transform.position), rotationSpeed * Time.deltaTime);
			transform.position += transform.forward * myData.moveSpeed * Time.deltaTime;

			if (distance <= EXIT_DISTANCE_OFFSET) {
				PABRecycle ();
			}
			distance = Vector3.Distance (transform.position, target.transform.position);

			yield return Methods._sync (this);
		}
	}

	/// <summary>
	/// Only the startFire loop is stopped by name here; the agent is halted only if it exists and
	/// is enabled.
	/// </summary>
	void stopFiring()
    {
        if (self != null && self.enabled)
        {
            self.Stop();
        }
		isFiring = false;
		StopCoroutine("startFire");
	}
	void startFiring()
    {
        // isFiring is set before the routine starts, so the movement loops stop calling
        // startFiring again while it waits.
        isFiring = true;
        StartCoroutine("StartFiringRoutine");
    }

    IEnumerator StartFiringRoutine()
    {
        // On levels 4 and below, enemies hold fire until Constants.IsFirstBulletFired becomes
        // true.
        if (Constants.Selected_Level <= 4)
        {
            while (!Constants.IsFirstBulletFired)
            {
                yield return new WaitForEndOfFrame();
            }
        }

        // Checked again because the enemy may have died during the wait.
        if (isAlive)
        {
            OnStartingFire();
            isFiring = true;
            StartCoroutine("startFire");
        }
    }
	// An air-strike bomb's blast or a mine that catches the enemy harms it; a mine goes off once.
	void OnTriggerEnter (Collider collider)
	{
		if (collider.name == Constants.N_A_EXPLOSION) {
			setDamage (Constants.AIRSTRIKE_DAMAGE, collider.transform.position);
		} else if (collider.name == Constants.N_MINE && collider.enabled) {
			setDamage (collider.GetComponent<MineItemScript> ().Damage, collider.transform.position);
			collider.GetComponent<MineItemScript> ().onRecycle ();
		}
	}

	/// <summary>
	/// Called when a point-A-to-B enemy reaches its exit: it raises OnEnemyExit, lowers the scene
	/// count and recycles the object.
	/// </summary>
	private void PABRecycle()
	{
		if (OnEnemyExit != null) {
			OnEnemyExit ();
		}
		LMC.totalEnemyUnitsInScene--;
		this.Recycle ();
	}
	
	/// <summary>
	/// Only civilians and machine prisoners show a health bar. Its x scale becomes health over
	/// MAX_HEALTH, so 30 of 100 gives 0.3.
	/// </summary>
	void updateHealthBar ()
	{
		if (myData.health > 0) {
			if (isCivilian || (GetComponent<PrisonerBehaviour> () && GetComponent<PrisonerBehaviour> ().isMachine)) {

				float scale = (myData.health / (MAX_HEALTH));
				if (healthBar) {
					Vector3 temp = healthBar.transform.localScale;
					healthBar.transform.localScale = new Vector3 (scale, temp.y, temp.z);
				}
			}
		}
	}

	/// <summary>
	/// Detaches the prisoner's carried item and adds a Rigidbody, so physics takes over and the
	/// item falls.
	/// </summary>
	void DropCarryItem()
	{
		if (GetComponent<PrisonerBehaviour> ()) {
			var gun = GetComponent<PrisonerBehaviour> ().CarryItem;
			if (gun) {
				gun.transform.parent = null;

				gun.AddComponent<Rigidbody> ();
			}
		}
	}

	/// <summary>
	/// Returns true only when a non-civilian's health reaches zero or below in this call. For
	/// example, 50 health hit for 60 leaves -10 and returns true. Hits on an enemy already at zero
	/// or below, non-lethal hits and civilian kills return false.
	/// </summary>
	public bool setDamage(float damage, Vector3 lookPoint, bool isBulletSticky = false)
	{
		if (myData.health <= 0)
		{
			currentHealth = myData.health;
			return false;
		}

        // Robot enemies lose health only to sticky bullets; other hits leave health unchanged but
        // still refresh the bar.
        if (isRobotEnemy && isBulletSticky)
        {
            myData.health -= damage;
        }
        else if (!isRobotEnemy)
            myData.health -= damage;

        currentHealth = myData.health;
        // Sticky hits postpone the bar update by 2 s, the item drop by 4 s and the civilian stop
        // and death animation by 2 s.
        if (isBulletSticky)
		{
			this.Invoke("updateHealthBar", 2f);
		}
		else
		{
			updateHealthBar();
		}
		if (myData.health <= 0) {

			if (healthBar) {
				healthBar.transform.parent.gameObject.SetActive (false);
			}
			if (isBulletSticky) {
				this.Invoke ("DropCarryItem", 4f);
			} else {
				this.Invoke ("DropCarryItem", 1.5f);
			}

			// A civilian killed by a sticky bullet stays alive until the delayed
			// playDeathAnimation clears the flag, and its agent stays enabled.
			if (isCivilian) {
				if (Head != null) {
					Head.SetActive (false);
				}

				if (!isBulletSticky) {
					isAlive = false;
				}


				transform.GetComponent<Collider> ().enabled = false;

				stopFiring ();			

				if (isBulletSticky) {
					this.Invoke ("stopMovement", 2f);
				} else {
					stopMovement ();
				}

				if (self != null && !isBulletSticky) {
					self.enabled = false;
				}

				float dist = Vector3.Distance (playerScript.gameObject.transform.position, gameObject.transform.position);

				// Kills farther than 35 units from the player trigger the distance-shot HUD.
				if (dist > 35) {
					hud.ShowDistanceShot ();
				}


				if (isBulletSticky) {
					this.Invoke ("playDeathAnimation", 2f);
				} else {
					playDeathAnimation ();
				}
				

				if (OnCivilianKilled != null) {
                    // Set just before the event so handlers can read whether the civilian was a
                    // cop; it is not set when nothing is subscribed.
                    Constants.CivillianWasCop = IsCop;
                    OnCivilianKilled ();
				}

				return false;
			}

			if (GetComponent<PrisonerBehaviour> () && GetComponent<PrisonerBehaviour> ().isKillerWithBody) {
				this.Invoke ("makeDeadBodyFall",1f);
			}

			// The isAlive guard limits this bookkeeping and the events to the first lethal hit of
			// each life.
			if (isAlive) {

				// The remaining-enemy count drops only for vehicles and prisoner-behaviour
				// enemies.
				if (isVehical || GetComponent<PrisonerBehaviour> ()) {
					LMC.g_enemyUnitsRemaining--;
					SingeltonBase<GAManager>.Instance.LogDesignEvent ("Mission" + Constants.Selected_Level + ":EnemyKilled" + (TotalEnemiesInLevel - LMC.g_enemyUnitsRemaining).ToString ());
				}
				if (LMC.currentLevelData && LMC.currentLevelData.missionType == LevelData.MissionType.PointAtoB) {
					LMC.totalEnemyUnitsInScene--;
					print ("Death Recycle : " + LMC.totalEnemyUnitsInScene);
				}
				if (Head != null) {
					Head.SetActive (false);
				}

				isAlive = false;

				transform.GetComponent<Collider> ().enabled = false;

				stopFiring ();
				// Movement coroutines are stopped now and stopped again by name 2 s later.
				this.Invoke ("stopMovement", 2f);
				stopMovement ();

				if (self != null) {
					self.enabled = false;
				}

				// A dead vehicle sets the shared StopAllCars flag and turns every child mesh
				// material grey; Renderer.material gives each renderer its own material instance.
				if (isVehical) {
					StopAllCars = true;
					MeshRenderer[] Renderers = GetComponentsInChildren<MeshRenderer> ();

					foreach (MeshRenderer rend in Renderers) {
						rend.material.color = Color.grey;
					}
				}

				if (LMC.g_enemyUnitsRemaining >= 1) {		//If game is not yet over play the death animation
					if (isBulletSticky)	{
						this.Invoke("playDeathAnimation",2f);
					}
					else {
						playDeathAnimation ();
					}
				}

				if (OnEnemyKilled != null) {
					OnEnemyKilled ();
				}

				if (OnEnemyDead != null)
				{
					OnEnemyDead(this);
				}

				if (isDriver && OnDriverKilled != null)
				{
					OnDriverKilled();
					// After the first driver death the event is replaced by an empty handler, so
					// earlier subscribers are dropped for every instance.
					OnDriverKilled = () => {};
				}
			}
				return true;
		}
        
		return false;
	}

	/// <summary>
	/// Detaches the prisoner's dead-body object and sets its animator to the lying-down state.
	/// </summary>
	public void makeDeadBodyFall()
	{
		var deathBody = GetComponent<PrisonerBehaviour> ().deadBody;
		deathBody.transform.parent = null;
		var animator = deathBody.GetComponentInChildren<Animator> ();
		animator.SetInteger ("State", (int)ANIMATIONSTATES.Infantry.DEADBODYLYINGDOWN);
	}

	/// <summary>
	/// Stops by name the movement coroutine that onSpawn would have started for this mission type
	/// and agent setup; without level data it does nothing.
	/// </summary>
	void stopMovement()
	{
		if (LMC.currentLevelData != null)
		{
			switch (LMC.currentLevelData.missionType)
			{
			case LevelData.MissionType.StandAndDeliver:
				{
					if (self != null)
					{
						StopCoroutine("SADmoveToTargetNavMesh");
					}
					else
					{
						StopCoroutine("SADmoveToTargetSimple");
					}
					break;
				}
			case LevelData.MissionType.PointAtoB:
				{
					if (self != null)
					{
						StopCoroutine("PABmoveToTargetNavMesh");
					}
					else
					{
						StopCoroutine("PABmoveToTargetSimple");
					}
					break;
				}
			}
		}
	}

	IEnumerator recycleSelf()
	{
		yield return new WaitForSeconds (myData.recycleDelay);
	}

	private int _stateBeforeHit=1;
	/// <summary>
	/// Saves the animator's current State, switches to the hit effect and restores the saved state
	/// after 1 s.
	/// </summary>
	public virtual void playHitAnimation()
	{
		Animator anim = GetComponentInChildren<Animator> ();
		_stateBeforeHit = anim.GetInteger ("State");
		anim.SetInteger ("State", (int)ANIMATIONSTATES.Infantry.BULLETHITEFFECT);
		Invoke("restoreNormalStateAfterHit",1f);
	}

	void restoreNormalStateAfterHit()
	{
		Animator anim = GetComponentInChildren<Animator> ();
		anim.SetInteger ("State", _stateBeforeHit);
	}

	public virtual void setColoredExplosionPosition(Vector3 pos)
	{

	}

	void PlayHeadShotDeathAnimation()
	{
		// Random.Range(1, 5) on ints yields 1 to 4, each equally likely, so one of four death
		// states is chosen.
		var state = UnityEngine.Random.Range (1, 5);
		var animator = GetComponentInChildren<Animator> ();
		switch (state) {
		case 4:
			animator.SetInteger ("State", (int)ANIMATIONSTATES.Infantry.DEATHFROMFROMHEADSHOT);
			break;
		case 3:
			animator.SetInteger ("State", (int)ANIMATIONSTATES.Infantry.DEATHFLYBACK);
			break;
		case 2:
			animator.SetInteger ("State", (int)ANIMATIONSTATES.Infantry.DEATHFROMBACK);
			break;
		case 1:
			animator.SetInteger ("State", (int)ANIMATIONSTATES.Infantry.DEATHFROMBACKHEADSHOT);
			break;
		case 0:
			break;
		default:
			break;
		}
	}

	void PlayBodyDeathAnimation()
	{
		var state = UnityEngine.Random.Range (1, 5);
		var animator = GetComponentInChildren<Animator> ();
		switch (state) {
		case 4:
			animator.SetInteger ("State", (int)ANIMATIONSTATES.Infantry.DEATH);
			break;
		case 3:
			animator.SetInteger ("State", (int)ANIMATIONSTATES.Infantry.DEATHFROMFROMHEADSHOT);
			break;
		case 2:
			animator.SetInteger ("State", (int)ANIMATIONSTATES.Infantry.DEATHFROMBACK);
			break;
		case 1:
			animator.SetInteger ("State", (int)ANIMATIONSTATES.Infantry.DEATHFROMBACKHEADSHOT);
			break;
		case 0:
			break;
		default:
			break;
		}
	}

	public void SetIsHeadShot(bool headShot)
	{
		isHeadShot = headShot;
	}

	/// <summary>
	/// Marks the enemy dead. A biker's bike is tipped to 70° on Z, then its controller and AI are
	/// disabled, constraints freed, drag set and torque and force applied. Other enemies may be
	/// unparented. A death sound plays, and a random death animation follows unless disabled.
	/// </summary>
	public virtual void playDeathAnimation()
	{
		isAlive = false;

		Animator anim = GetComponentInChildren<Animator> ();

        if (isBiker)
        {            
            if (bike != null)
            {
                var bikeController = GetComponentInParent<UnityStandardAssets.Vehicles.Car.CarController>();
                bikeSteeringWheel.BikeSteering = null;

                // The duration is divided by Time.timeScale, so at a timeScale of 0.5 it becomes
                // 0.2 s.
                LeanTween.rotateZ(bike, 70f, 0.1f / Time.timeScale).setOnComplete(
                    () =>
                    {
                        bikeController.MaxSpeed = 0;
                        bikeController.GetComponent<UnityStandardAssets.Vehicles.Car.CarAIControl>().enabled = false;
                        bikeController.enabled = false;
                        bikeController.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                        bikeController.GetComponent<Rigidbody>().drag = 10f * BikeDownForceMultiplier;
                        bikeController.GetComponent<Rigidbody>().AddRelativeTorque(Vector3.up * 100000000000f );
                        bikeController.GetComponent<Rigidbody>().AddRelativeForce(bikeController.transform.forward * 100000 * BikeDownForceMultiplier, ForceMode.Force);
                    });

            }

            if (!isBikerHasRagDoll && anim)
            { anim.SetInteger("State", (int)ANIMATIONSTATES.Infantry.BIKEDEATH); }            
        }
		else if (makeParentNull) {
			gameObject.transform.parent = null;
		}		

		Methods.playSound (deathSound);
		Invoke ("delayedHitImpactSound", 2.5f);

		if (!dontPlayDeathAnimation && anim) {
			if (isHeadShot)
				PlayHeadShotDeathAnimation ();
			else
				PlayBodyDeathAnimation ();
		}
	}

	void delayedHitImpactSound()
	{
	}

	/// <summary>
	/// Fires until the player dies or stopFiring cancels it by name. Each shot either damages the
	/// player directly or, in raycast mode, only when a ray reaches a Player-tagged object. Shots
	/// are fireRate seconds apart.
	/// </summary>
	IEnumerator startFire()
	{
		while (!playerScript.isPlayerDead())
        {
			Vector3 firePos = firePosition == null ? transform.position: firePosition.position;

			OnGunFired();
			if (!isRayCastFire)
			{
				playerScript.setDamage(myData.fireDamage);
				playerScript.CalculateEnemyDirection(gameObject.transform);
			}
			else {

				// ray cast
                if (Physics.Raycast(firePos, fireComponent.transform.forward, out hit, myData.stopDistance * 1.5f) && hit.transform.tag.Equals("Player"))
                {
                    playerScript.setDamage(myData.fireDamage);
                    playerScript.CalculateEnemyDirection(gameObject.transform);
                }

                Debug.DrawRay(firePos, fireComponent.transform.forward * (myData.stopDistance*1.5f), Color.yellow);
            }

			yield return new WaitForSeconds(myData.fireRate);
		}
	}

    public virtual void OnGunFired()
    {
        if (!disableFireEffect)
        {
            // Turns to face the player, pitch included, on every shot before the flash.
            Vector3 lookPoint = new Vector3(playerScript.transform.position.x, playerScript.transform.position.y, playerScript.transform.position.z);
            transform.LookAt(lookPoint);
            if (MuzzleFlash != null)
            {
                animateMuzzle();
            }
        }
    }
    public virtual void OnStartingFire()
    {
        
    }

    /// <summary>
    /// Shows the flash at its cached scale, shrinks it to zero over 0.1 s and hides it when the
    /// tween completes.
    /// </summary>
    private void animateMuzzle()
    {
        MuzzleFlash.SetActive(true);
        MuzzleFlash.transform.localScale = MuzzleScale;
        LeanTween.scale(MuzzleFlash, Vector3.zero, 0.1f).setOnComplete(onMuzzleComplete);
    }

    private void onMuzzleComplete()
    {
        MuzzleFlash.SetActive(false);
    }


    public bool disableFireEffect = false;
    public bool dontPlayDeathAnimation;

	public GameObject getTarget()
	{
		return target;
	}

	/// <summary>
	/// The delay is stored in a field because the coroutine is started by name and takes no
	/// argument.
	/// </summary>
	public void DieAfter(int DieAfterSeconds)
	{
		this.DieAfterSeconds = DieAfterSeconds;
		StartCoroutine("DieAfterTime");
	}

	IEnumerator DieAfterTime()
	{
		yield return new WaitForSeconds (DieAfterSeconds);

		MouseLook player = FindObjectOfType<MouseLook> ();
        
        // Deals full MAX_HEALTH damage, using the MouseLook object's position as the look point.
        if (myData.health>=0)
        setDamage(MAX_HEALTH, player.transform.position);
    }

	/// <summary>
	/// Lets other code raise the static event, which can only be invoked from inside this class.
	/// </summary>
	public void OnStaticTargetReachedLocal()
	{
		if (OnStaticTargetReached != null) {
			OnStaticTargetReached ();
		}
	}

    /// <summary>
    /// Shared by all enemies: a dying vehicle sets it to true, and any enemy's Start resets it to
    /// false.
    /// </summary>
    public static bool StopAllCars = false;

}
