/*
 * Handles parameterless event methods that turn into reactions on the prisoner's enemy target. The
 * hit events set the target Animator's "State" to the hit-reaction value. Death applies 1000
 * damage through EnemyScript. GoToIdle resets this object's own Animator.
 */
using UnityEngine;

public class AnimationEvents : MonoBehaviour {
    public PrisonerBehaviour prisonerScript;
    public bool is_Not_AnimateTarget;
    Animator TargetAnimator;
	// Use this for initialization
	void Start () {
        // TargetAnimator is looked up once, from the first Animator among the target's children;
        // if there is no prisoner script or target at Start it stays unset.
        if (prisonerScript && prisonerScript.enemyTarget != null)
            TargetAnimator = prisonerScript.enemyTarget.GetComponentInChildren<Animator>();
    }
	
	// Update is called once per frame
	void Update () {
	
	}
    void HitToFace()
    {
        // Only HitToFace checks this flag; HitFromFront and UpperCut always set the target's
        // state.
        if(!is_Not_AnimateTarget)
        TargetAnimator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.HITREACTION);
    }
    void HitFromFront()
    {
        TargetAnimator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.HITREACTION);
    }
    void UpperCut()
    {
        TargetAnimator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.HITREACTION);
    }
    void BeingStrangled()
    {

    }
    void Death()
    {
        EnemyScript es = prisonerScript.enemyTarget.GetComponent<EnemyScript>();
        es.setDamage(1000, es.transform.position);
    }
    void NewEvent()
    {
      
    }

    public void ChangeAnimDelay()
    {
    }
    void GoToIdle()
    {
        GetComponent<Animator>().SetInteger("State", (int)ANIMATIONSTATES.Infantry.IDLE);
    }
    void GoToScared()
    {
    }
}
