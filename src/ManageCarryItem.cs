/*
 * Acts as a hand-off trigger for a carried item. A living prisoner may enter whose child
 * DummyScript is tagged CarryItemReceiver. If so, the receiver plays the briefcase pick, the Giver
 * runs its giver behaviour, and 0.1 s later the receiver's own CarryItem shows while its dummy
 * hides. This component's CarryItem hides at 0.5 s.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class ManageCarryItem : MonoBehaviour {
    public PrisonerBehaviour Giver;
    public GameObject CarryItem;

    private PrisonerBehaviour recieverPB = null;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        // The field is overwritten on every entry, so the coroutine takes the receiver as an
        // argument rather than reading the field.
        recieverPB = other.GetComponent<PrisonerBehaviour>();
            DummyScript ds = other.gameObject.GetComponentInChildren<DummyScript>();
            if (ds && ds.tag.Equals("CarryItemReceiver") && recieverPB && recieverPB.GetComponent<EnemyScript>().currentHealth > 0)
            {
                recieverPB = other.GetComponent<PrisonerBehaviour>();
                recieverPB.animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.BriefCasePick);
                Giver.InvokeGiverBehavior();
                StartCoroutine(enableItemInHand(recieverPB));
                Invoke("disableItem", 0.5f);
            }
    }
    IEnumerator enableItemInHand(PrisonerBehaviour recieverPB)
    {
        yield return new WaitForSeconds(0.1f);
        // Health is checked again because the receiver may have died during the 0.1 s wait.
        if(recieverPB && recieverPB.GetComponent<EnemyScript>().currentHealth>0)
        { 
            recieverPB.CarryItem.SetActive(true);
            recieverPB.animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.IDLE);
            recieverPB.GetComponentInChildren<DummyScript>().gameObject.SetActive(false);
        }
    }
    public void enableItem()
    {
        Invoke("enableItemAfterDelay",0.5f);
    }

    public void enableItemAfterDelay()
    {
        CarryItem.SetActive(true);
    }
    public void disableItem()
    {
        CarryItem.SetActive(false);
    }
}
