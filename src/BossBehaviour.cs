/*
 * Drives an NPC along a route of AnimationType waypoints found under TargetGO, walking to each
 * with a NavMeshAgent and then playing that waypoint's action for its stayTime. Update shares
 * counter and TCount with the other methods as one timer: once counter reaches TCount it picks a
 * target, sets the destination once per leg through DestSet, and on arrival calls switchState,
 * which sets the animator State, toggles phone and gun, restarts the timer and advances index.
 * After the player fires, Panic makes it run to the nearest HidePoint or the final waypoint, and
 * the hide-point actions are used there. Nothing moves until Constants.BeginPressed is true.
 */
using UnityEngine;
using System.Collections;

public class BossBehaviour : MonoBehaviour {

    public GameObject TargetGO;
    public GameObject phone;
    public GameObject Gun;
    /// <summary>
    /// Route order is the order GetComponentsInChildren returns under TargetGO; index walks this
    /// array.
    /// </summary>
    AnimationType[] TargetPoints;
    Transform currentTarget;
    HidePoint[] HidePoints;
    Transform currentHidePoint;
    Quaternion targetRotation;
    public Animator animator;
    NavMeshAgent agent;
    /// <summary>
    /// Seconds spent at or heading to the current point; switchState resets it to 0 when an action
    /// starts.
    /// </summary>
    float counter;
    /// <summary>
    /// Stay length for the current point; the NPC only considers moving once counter reaches it.
    /// </summary>
    float TCount;
    int index;
    int HideIndex;
    EnemyScript _Enemy;
    float WalkSpeed;
    AdjustNavmeshOffset adjustScript;
    /// <summary>
    /// Lets Panic's setup run only the first time the player fires.
    /// </summary>
    bool ExecutedOnce;
    public bool panic;
    /// <summary>
    /// Set on arrival while panicking; from then on FindSafestDest always returns the final
    /// waypoint.
    /// </summary>
    bool HidePointReached;
    public bool IsBoss = true;
    /// <summary>
    /// Arrival radius: within this distance the target counts as reached.
    /// </summary>
    float distThreshold = 1.0f;
    /// <summary>
    /// Keeps SetDestination to one call per leg instead of one per frame; cleared on arrival and
    /// whenever a new route is forced.
    /// </summary>
    bool DestSet;
    public bool loop = true;
    AnimationType AniScript;
    HidePoint HideScript;
    // Use this for initialization
    IEnumerator Start ()
    {
        _Enemy = GetComponent<EnemyScript>();
        agent = GetComponent<NavMeshAgent>();
        animator = GetComponentInChildren<Animator>();

        TargetPoints = TargetGO.GetComponentsInChildren<AnimationType>();
        HidePoints = TargetGO.GetComponentsInChildren<HidePoint>();
        adjustScript = FindObjectOfType<AdjustNavmeshOffset>();

        // Starting counter equal to TCount makes the first active Update leave for waypoint 0 at
        // once, e.g. stayTime 3 gives counter = TCount = 3, so counter >= TCount holds
        // immediately.
        currentTarget = TargetPoints[index].transform;
        counter = TCount = TargetPoints[index].stayTime;
        // Saved so setDest can use the normal speed or double it for panic.
        WalkSpeed = agent.speed;

        while (!Constants.BeginPressed)
        {
            yield return new WaitForSeconds(0.1f);
        }
    }
    void OnEnable()
    {
        // Subscribing only while enabled stops a disabled NPC from reacting to fire and removes
        // the handler before the object goes away.
        MouseLook.PlayerFire += Panic;
    }
    void OnDisable()
    {
        MouseLook.PlayerFire -= Panic;
    }

	// Update is called once per frame
	void Update ()
    {
        if (!Constants.BeginPressed)
        {
            return;
        }
        if (!_Enemy.IsAlive)
        {
            return;
        }

        counter += Time.deltaTime;

        // While a stay is running, counter counts up from 0 and nothing below happens until it
        // reaches TCount.
        if (counter >= TCount)
        {
            if (!panic)
            {
                // index was advanced on the last arrival, so this is the next waypoint of the
                // route.
                currentTarget = TargetPoints[index].transform;
            }
            else
            {
                FindSafestDest();
            }
            if (Vector3.Distance(transform.position, currentTarget.position) > distThreshold)
            {
                if (!DestSet)
                {
                    setDest();
                }
            }

            else
            {
                // Marks the hide point reached so the next FindSafestDest heads to the final
                // waypoint instead.
                if (panic)
                    HidePointReached = true;

                switchState();

                // With 4 waypoints and loop on, index runs 0,1,2,3,0; with loop off it stops at 3
                // and keeps returning to that point.
                if (loop) { index = (index + 1) % TargetPoints.Length; }
                else if (index < TargetPoints.Length - 1)
                {
                    index++;
                }

                DestSet = false;
            }
        }


    }

    void Panic()
    {
        // Setting counter to TCount makes the next Update act at once, and clearing DestSet forces
        // a new destination even in the middle of a leg.
        if ((HidePoints.Length != 0) && (!ExecutedOnce))
        {
            Debug.Log("Panic");

            panic = true;
            ExecutedOnce = true;
            counter = TCount;
            DestSet = false; 
        }
        // Runs on every fire, not just the first; a pending stand-up is cancelled if the current
        // target is a sitting waypoint.
        AniScript = currentTarget.GetComponent<AnimationType>();
        if (AniScript && AniScript.animType == AnimationType.Type.SIT) { CancelInvoke("StandUpAnim"); }

    }
    void setDest()
    {
        
        if (!panic)
        {
            // Walking uses the stored speed; panic below uses double, both with acceleration four
            // times the speed, e.g. WalkSpeed 2 gives panic speed 4 and acceleration 16.
            animator.SetInteger("State", 1);
            agent.speed = WalkSpeed;
            agent.acceleration = agent.speed * 4;
        }
        else
        {
            animator.SetInteger("State", 7);
            agent.speed = WalkSpeed * 2;
            agent.acceleration = agent.speed * 4;
           
        }

        agent.SetDestination(currentTarget.position);
        DestSet = true;
    }

    void FindSafestDest()
    {
        // Linear scan for the nearest candidate, starting from HidePoints[0]; the final waypoint
        // also competes, e.g. hide points 5 and 8 away against a final waypoint 3 away picks the
        // final waypoint.
        if (!HidePointReached)
        {
            float minDist = Vector3.Distance(transform.position, HidePoints[0].transform.position);
            currentHidePoint = HidePoints[0].transform;
            float tDist=0.0f;

            foreach (HidePoint point in HidePoints)
            {
                tDist = Vector3.Distance(transform.position, point.transform.position);
                if (tDist < minDist)
                {
                    minDist = tDist;
                    currentHidePoint = point.transform;
                }
            }
            tDist = Vector3.Distance(transform.position, TargetPoints[TargetPoints.Length - 1].transform.position);
            if (tDist < minDist)
            {
                minDist = tDist;
                currentHidePoint = TargetPoints[TargetPoints.Length - 1].transform;
            }
            currentTarget = currentHidePoint;
        }
        else
        {
            currentTarget = TargetPoints[TargetPoints.Length - 1].transform;
        }
    }

    void switchState()
    {
       
        // The target may be a waypoint, a hide point or both, so both components are read and
        // either may be null.
        AniScript = currentTarget.GetComponent<AnimationType>();
        HideScript = currentTarget.GetComponent<HidePoint>();
        // Three cases: normal route actions, panic at a hide point, and panic at any other target,
        // where only IDLE is handled.
        if (!panic)
        {
            // Each handled case also sets counter to 0, so the NPC holds the action for stayTime
            // seconds.
            TCount = AniScript.stayTime;
            
            if (AniScript.animType == AnimationType.Type.SIT)
            {
                if (phone != null)
                {
                    phone.SetActive(false);

                }
                if (Gun != null)
                {
                    Gun.SetActive(false);
                }
                SitAfterLooking();
            }
            else if (AniScript.animType == AnimationType.Type.DRINK)
            {
                if (phone != null)
                {
                    phone.SetActive(false);

                }
                if (Gun != null)
                {
                    Gun.SetActive(false);
                }
                // StartCoroutine runs LookForward up to its first yield, so its State 2 is set
                // first and the next line's State replaces it at once; the turn continues over
                // later frames.
                StartCoroutine("LookForward");
                animator.SetInteger("State", 5);
                counter = 0.0f;
            }
            else if (AniScript.animType == AnimationType.Type.PHONE)
            {
                if (phone != null)
                {
                    phone.SetActive(true);

                }
                if (Gun != null)
                {
                    Gun.SetActive(false);
                }
                StartCoroutine("LookForward");
                animator.SetInteger("State", 4);
                // Ends the call one second before the stay ends, e.g. stayTime 5 plays State 11 at
                // 4 s.
                Invoke("cutCall", AniScript.stayTime - 1.0f);
                counter = 0.0f;
            }
            else if (AniScript.animType == AnimationType.Type.IDLE)
            {
                if (phone != null)
                {
                    phone.SetActive(false);

                }
                if (Gun != null)
                {
                    Gun.SetActive(true);
                }
                StartCoroutine("LookForward");
                animator.SetInteger("State", 2);
                counter = 0.0f;
            }
            else if (AniScript.animType == AnimationType.Type.TALK)
            {
                if (phone != null)
                {
                    phone.SetActive(false);

                }
                if (Gun != null)
                {
                    Gun.SetActive(false);
                }
                StartCoroutine("LookForward");
                animator.SetInteger("State", 12);
                counter = 0.0f;
            }
            else if (AniScript.animType == AnimationType.Type.LOOKAROUND)
            {
                if (phone != null)
                {
                    phone.SetActive(false);

                }
                if (Gun != null)
                {
                    Gun.SetActive(true);
                }
                StartCoroutine("LookForward");
                animator.SetInteger("State", 15);
                counter = 0.0f;
            }

        }
        else if (HideScript != null)
        {
            TCount = HideScript.stayTime;
            if ((HideScript.animType == HidePoint.Type.DUCK))
            {
                if (phone != null)
                {
                    phone.SetActive(false);

                }
                if (Gun != null)
                {
                    Gun.SetActive(true);
                }
                StartCoroutine("LookForward");
                animator.SetInteger("State", 6);
                counter = 0.0f;
            }

            else if ((HideScript.animType == HidePoint.Type.IDLE))
            {
                if (phone != null)
                {
                    phone.SetActive(false);

                }
                if (Gun != null)
                {
                    Gun.SetActive(true);
                }
                StartCoroutine("LookForward");
                animator.SetInteger("State", 2);
                counter = 0.0f;
            }
            else if ((HideScript.animType == HidePoint.Type.CROUCHAIM))
            {
                if (phone != null)
                {
                    phone.SetActive(false);

                }
                if (Gun != null)
                {
                    Gun.SetActive(true);
                }

                StartCoroutine("LookForward");
                animator.SetInteger("State", 13);
                counter = 0.0f;
            }
            else if ((HideScript.animType == HidePoint.Type.STANDAIM))
            {
                if (phone != null)
                {
                    phone.SetActive(false);

                }
                if (Gun != null)
                {
                    Gun.SetActive(true);
                }
                StartCoroutine("LookForward");
                animator.SetInteger("State", 14);
                counter = 0.0f;
            }
        }
        else
        {
         
            TCount = AniScript.stayTime;
            if (AniScript.animType == AnimationType.Type.IDLE)
            {
                if (phone != null)
                {
                    phone.SetActive(false);

                }
                if (Gun != null)
                {
                    Gun.SetActive(true);
                }
                StartCoroutine("LookForward");
                animator.SetInteger("State", 2);
                counter = 0.0f;
            }
        }

    }
    /// <summary>
    /// Lowers the agent to the sitting offset, then plays State 8 three seconds before the stay
    /// ends; StandUpAnim restores the standing offset three seconds after that. For stayTime 10,
    /// stand-up starts at 7 s and the offset returns at 10 s.
    /// </summary>
    void SitAfterLooking()
    {
        if (adjustScript != null)
        {
            adjustScript.setSitOffset(agent);
           
        }

        StartCoroutine("LookForward");
        animator.SetInteger("State", 3);
        Invoke("StandUpAnim", AniScript.stayTime - 3.0f);
        counter = 0.0f;
        
    }
    IEnumerator LookForward()
    {
        // Faces the way the target transform points, not toward the target position.
        targetRotation = Quaternion.LookRotation(currentTarget.transform.forward);
        float rotThreshold = 1.0f;
        animator.SetInteger("State", 2);
        // counter stays at 0 while turning, so the stay timer only starts once the yaw difference
        // from Constants.AngleDiff is within rotThreshold; Lerp by deltaTime*2 eases the turn.
        while (Constants.AngleDiff(transform.rotation.eulerAngles.y, targetRotation.eulerAngles.y) > rotThreshold)
        {
            counter = 0f;
            transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, Time.deltaTime * 2);
            yield return null;
        }

    }
    void StandUpAnim()
    {
        if (adjustScript != null)
        {
            Invoke("setStandupOffset", 3.0f);

        }
        animator.SetInteger("State", 8);
    }
    void setStandupOffset()
    {
        adjustScript.setStandOffset(agent);
    }
    void cutCall()
    {
        animator.SetInteger("State", 11);
    }

    /// <summary>
    /// Expires the timer and forces a new destination, so the next Update leaves the current stay
    /// immediately.
    /// </summary>
    public void GoTowardsRide()
    {
        
        counter = TCount;
        DestSet = false;

    }
    public void HaltAnim()
    {
        // Slows animation playback only; the agent's movement is not changed here.
        animator.speed = 0.2f;
    }
}
