using UnityEngine;

/// <summary>
/// Drives the Animator through one integer parameter, "Anim"; death states start at 10.
/// </summary>
public class SoldierAnimScript : MonoBehaviour {
	public const int A_RUN=0;
	public const int A_IDLE=1;
	public const int A_FIRE_POSE=2;
	public const int A_FIRE=3;
	public const int A_SITIDLE=4;
	
	public const int A_DEATHSTANDING=10;
	public const int A_DEATHSITTING=11;
	
	protected Animator animator;
	
	protected int lastAnimState;

	
	// Use this for initialization
	void Start () {
		animator=GetComponent<Animator>();
		
		animator.SetInteger("Anim",A_RUN);
	}
	
	public void setAnimState(int  state)
	{
		// Dirty hack to put the guy in the right posture when he dies
		if ((state==A_DEATHSITTING) && (lastAnimState==A_RUN))
		{
			// A sitting death requested straight after running becomes the standing one.
			state=A_DEATHSTANDING;
		}
		
		animator.SetInteger("Anim",state);
		lastAnimState=state;
	}
	
	void OnEnable()
	{
		// Matches the run state Start sets, so the swap above works before any setAnimState call.
		lastAnimState=A_RUN;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
