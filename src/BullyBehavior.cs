/*
 * Runs a one-time bully sequence for a prisoner once Constants.BeginPressed is set. A look-around
 * animation repeats every five seconds until BullyTime has passed. Then, if the target has an
 * Animator, the bully animation plays. Two seconds later the target's PrisonerBehaviour is
 * disabled and the target is put into its killed state. After three seconds control goes back to
 * PrisonerBehaviour and this component disables itself.
 */
using System.Collections;
using UnityEngine;
public class BullyBehavior : MonoBehaviour
{
    public float BullyTime = 6f;
    private Animator anim,TargetAnimator;
    /// <summary>
    /// Counts only time after BeginPressed is set. Update uses it to end the sequence, and the
    /// coroutine uses it as its loop condition.
    /// </summary>
    private float BullyTimeCounter =0f;
    private PrisonerBehaviour prisonerScript;
    bool ExecutedOnce = false;
    // Use this for initialization
    IEnumerator Start()
    {
        anim = GetComponentInChildren<Animator>();
        prisonerScript = GetComponent<PrisonerBehaviour>();
        if(prisonerScript.enemyTarget!=null)
        {
            TargetAnimator = prisonerScript.enemyTarget.GetComponentInChildren<Animator>();
        }
       
        while(!Constants.BeginPressed)
            yield return new WaitForSeconds(.1f);

        StartCoroutine("StartBullyBehavior");
    }
	
	// Update is called once per frame
	void Update () {
        if (!Constants.BeginPressed)
            return;

        BullyTimeCounter += Time.deltaTime;

        if (BullyTimeCounter > BullyTime && !ExecutedOnce)
        {
            StopCoroutine("StartBullyBehavior");
            // Set before scheduling so the two Invokes are queued once, even though Update keeps
            // running until DelayedBehavior disables this component.
            ExecutedOnce = true;
            if (TargetAnimator)
            {
                anim.SetInteger("State", ThirdPersonController.STATES.Bully.GetHashCode());
                Invoke("delayedDeath", 2f);
                Invoke("DelayedBehavior", 3f);
            }
        }        
	}

    void delayedDeath()
    {
        prisonerScript.enemyTarget.GetComponent<PrisonerBehaviour>().enabled = false;
        TargetAnimator.SetInteger("State", ThirdPersonController.STATES.B_KILLED.GetHashCode());
    }

    void DelayedBehavior()
    {
        prisonerScript.enabled=true;
        this.enabled = false;
    }

    IEnumerator StartBullyBehavior()
    {
        while (BullyTimeCounter <= BullyTime)
        {
            anim.SetInteger("State", ThirdPersonController.STATES.LookRound.GetHashCode());
            yield return new WaitForSeconds(5f);
        }
        
    }
}
