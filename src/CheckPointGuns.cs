/*
 * Reads the selected gun index from PreferenceManager each time this object is enabled. It shows
 * the matching one of five gun objects, hides the other four, and keeps a reference to the shown
 * gun in CurrentGunObj.
 */
using UnityEngine;

public class CheckPointGuns : MonoBehaviour {

    public GameObject Gun1;
    public GameObject Gun2;
    public GameObject Gun3;
    public GameObject Gun4;
    public GameObject Gun5;

    private int CurrentGun;
    private GameObject CurrentGunObj;

    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// OnEnable runs on every activation, so a selection changed while the object was inactive is
    /// applied the next time it appears. For example, a stored 3 leaves only Gun3 active.
    /// </summary>
    void OnEnable()
    {
        CurrentGun = PreferenceManager.getSelectedGun();
        // Only 1 to 5 have cases; any other value, such as 0 or 6, leaves every gun's active state
        // and CurrentGunObj as they were.
        switch(CurrentGun)
        {
            case 1:
                Gun1.SetActive(true);
                CurrentGunObj = Gun1;
                Gun2.SetActive(false);
                Gun3.SetActive(false);
                Gun4.SetActive(false);
                Gun5.SetActive(false);
                break;
            case 2:
                Gun2.SetActive(true);
                CurrentGunObj = Gun2;
                Gun1.SetActive(false);
                Gun3.SetActive(false);
                Gun4.SetActive(false);
                Gun5.SetActive(false);
                break;
            case 3:
                Gun3.SetActive(true);
                CurrentGunObj = Gun3;
                Gun2.SetActive(false);
                Gun1.SetActive(false);
                Gun4.SetActive(false);
                Gun5.SetActive(false);
                break;
            case 4:
                Gun4.SetActive(true);
                CurrentGunObj = Gun4;
                Gun2.SetActive(false);
                Gun3.SetActive(false);
                Gun5.SetActive(false);
                Gun1.SetActive(false);
                break;
            case 5:
                Gun5.SetActive(true);
                CurrentGunObj = Gun5;
                Gun4.SetActive(false);
                Gun2.SetActive(false);
                Gun3.SetActive(false);
                Gun1.SetActive(false);
                break;
        }
    }

    public void HideCheckPointGun()
    {
        
    }


}
