using System.Collections;
using UnityEngine;


public class SquadMemberData : MonoBehaviour {
    public Transform mainCameraTransform;
    public SquadMembersStats.SquadMember SquadMemberId;
    public float currentHealth;
	// Use this for initialization
	IEnumerator Start () {
        // Waits for SquadMembersStats.Start to set its instance. Before that, getInstance returns
        // null.
        yield return new WaitForSeconds(0.2f);
        
        currentHealth = SquadMembersStats.getInstance().getSquadMembersHealth(SquadMemberId);
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
