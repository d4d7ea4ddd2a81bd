/*
 * Keeps per-member stats in static arrays indexed by the SquadMember enum value, 0 to 3: prices,
 * accuracy, health, maximum field of view and gun. One instance is exposed through getInstance.
 * Start keeps the first instance across scene loads and destroys any later copy. It also seeds
 * each member's gun from PreferenceManager, first storing guns 1 to 4 when member 0 has none
 * saved.
 */
using UnityEngine;

public class SquadMembersStats : MonoBehaviour {

    //Everything related to Data of Squad Members.  

	public enum SquadMember
    {
        SHARPSHOOTER1,      //MainPlayer(Beginning of Level)
        SHARPSHOOTER2,
        SHARPSHOOTER3,
        SHARPSHOOTER4,
    }

    public Material[] SquadMemberMaterial;
    static SquadMembersStats instance = null;

    //Display
    static int[] PriceCash = {10, 20, 30, 40};
    static int[] PriceGold = {1, 2, 3, 4};


    //Actual
    static int[] SquadMembersGun = { 1, 2, 3, 4 };
    static float[] SquadMembersAccuracy = { 60, 75, 90, 100 };
    static float[] SquadMembersHealth = { 100, 120, 150, 200 };
    static float[] SquadMembersMaxFOV = {65, 60, 50, 40};



    /// <summary>
    /// Returns null until the first instance's Start has run. SquadMemberData waits 0.2 seconds
    /// before calling it.
    /// </summary>
    public static SquadMembersStats getInstance()
    {
        if(instance!=null)
            return instance;
        return null;
    }

    public float getSquadMembersPriceCash(int ID)
    {
    
        // ID indexes the four-entry price tables directly, so only 0 to 3 are valid.
        return PriceCash[ID];
    }

    public float getSquadMembersPriceGold(int ID)
    {
        return PriceGold[ID];
    }

    public float getSquadMembersMaxFOV(SquadMember squadMemberID)
    {

        return SquadMembersMaxFOV[(int)squadMemberID];
    }

    public float getSquadMembersAccuracy(SquadMember squadMemberID)
    {

        return SquadMembersAccuracy[(int)squadMemberID];
    }

    public float getSquadMembersHealth(SquadMember squadMemberID)
    {
        return SquadMembersHealth[(int)squadMemberID];
    }

    /// <summary>
    /// Ignores the member id and returns the single gun stored in PreferenceManager, not the
    /// SquadMembersGun entry.
    /// </summary>
    public int getSelectedGun(SquadMember squadMemberID)
    {
        return PreferenceManager.getSelectedGun();
    }

    public void setSelectedGun(SquadMember squadMemberID, int selectedGun)
    {
        SquadMembersGun[(int) squadMemberID] = selectedGun;
    }

    public Material getMaterial(SquadMember squadMemberID)
    {

        return SquadMemberMaterial[(int)squadMemberID];
    }

	// Use this for initialization
	void Start () {
        if (instance != null) {
            Destroy(gameObject);
            return;
        }
        if (PreferenceManager.getGunForSquad(0) == 0) {
        PreferenceManager.setGunForSquad(0, 1);
        PreferenceManager.setGunForSquad(1, 2);
        PreferenceManager.setGunForSquad(2, 3);
        PreferenceManager.setGunForSquad(3, 4);
        }
        if (PreferenceManager.getGunForSquad(0) != 0)
        {
            SquadMembersGun[0] = PreferenceManager.getGunForSquad(0);
            SquadMembersGun[1] = PreferenceManager.getGunForSquad(1);
            SquadMembersGun[2] = PreferenceManager.getGunForSquad(2);
            SquadMembersGun[3] = PreferenceManager.getGunForSquad(3);
        }
        instance=this;
        DontDestroyOnLoad(gameObject);
	}
	

}
