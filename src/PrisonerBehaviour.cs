using UnityEngine;

/// <summary>
/// A scripted person with an EnemyScript. After Begin it shoots at the player in ShootMode, or
/// goes for its enemyTarget (a person) and kills it. When it panics it runs for its escape point;
/// as a giver it hands its CarryItem over; it walks to its ride when that arrives.
/// </summary>
public class PrisonerBehaviour : MonoBehaviour
{
	public GameObject enemyTarget;
	public GameObject CarryItem;
	public GameObject deadBody;
	public Transform escapePoint;
	public Transform ride;
	public Animator animator;
	public bool IsBoss;
	public bool isMachine;
	public bool isKillerWithBody;
	public bool should_not_panic_if_activated;
	public bool canShoot;
	public bool ShootMode;

	private EnemyScript _Enemy;
	private NavMeshAgent agent;
	private float walkSpeed;
	private bool panic;
	private bool shooting;
	private bool goingForTarget;

	void Awake()
	{
		_Enemy = GetComponent<EnemyScript>();
		agent = GetComponent<NavMeshAgent>();
		if (animator == null)
		{
			animator = GetComponentInChildren<Animator>();
		}
		if (agent)
		{
			walkSpeed = agent.speed;
		}
	}

	bool isAlive()
	{
		return _Enemy.IsAlive && _Enemy.currentHealth > 0;
	}

	void Update()
	{
		if (!Constants.BeginPressed || !isAlive())
		{
			return;
		}
		if (ShootMode && !shooting)
		{
			shooting = true;
			animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.SHOOT);
			_Enemy.StartCoroutine("WaitOnBeginButton");
		}
		else if (enemyTarget && enemyTarget.GetComponent<EnemyScript>() && !goingForTarget && !panic && !shooting)
		{
			goingForTarget = true;
			_Enemy.target = enemyTarget;
			_Enemy.targetIsMoving = true;
			_Enemy.StartCoroutine(_Enemy.StartBehaviour());
		}
	}

	public void Panic()
	{
		if (ShootMode || panic)
		{
			return;
		}
		panic = true;
		animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.MALERUN);
		if (agent && escapePoint)
		{
			agent.speed = walkSpeed * 2;
			agent.SetDestination(escapePoint.position);
		}
	}

	public void GoTowardsRide()
	{
		if (!isAlive() || !agent || !ride)
		{
			return;
		}
		animator.SetInteger("State", (int)(panic ? ANIMATIONSTATES.Infantry.MALERUN : ANIMATIONSTATES.Infantry.MALEWALK));
		agent.SetDestination(ride.position);
	}

	public void InvokeGiverBehavior()
	{
		animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.PUTBRIEFCASE);
		if (CarryItem)
		{
			CarryItem.SetActive(false);
		}
	}
}
