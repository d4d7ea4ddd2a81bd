/*
 * Moves a squad member's state between its SquadMemberData and the player. InitializeSquadMember
 * loads a member's stored camera pose and health into the player's MouseLook child.
 * SaveSquadMemberData writes the current view and PlayerScript health back.
 */
using UnityEngine;

public class SquadMemberInitializer : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void InitializeSquadMember(SquadMemberData squadMember)
    {
        GetComponentInChildren<MouseLook>().transform.position = squadMember.mainCameraTransform.position
            +new Vector3(0,0,0);
        GetComponentInChildren<MouseLook>().transform.eulerAngles = squadMember.mainCameraTransform.eulerAngles+new Vector3(0,0,0);
        GetComponentInChildren<MouseLook>().updateGunAndSquadMember(squadMember.SquadMemberId,squadMember.currentHealth);

    }

    public void SaveSquadMemberData(ref SquadMemberData squadMember)
    {
        squadMember.mainCameraTransform.position = GetComponentInChildren<MouseLook>().transform.position
            + new Vector3(0, 0, 0);
        squadMember.mainCameraTransform.eulerAngles = GetComponentInChildren<MouseLook>().transform.eulerAngles+new Vector3(0,0,0);
        // Health is read from PlayerScript rather than MouseLook, so the stored value includes any
        // damage taken while this member was controlled.
        squadMember.currentHealth = GetComponent<PlayerScript>().playerCurrentHealth;
    }


}
