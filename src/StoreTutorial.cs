/*
 * Walks the player through a store tutorial as a fixed chain of dialogs: welcome, gun upgrade,
 * shield upgrade, then completion. Every store button's collider is turned off at the start, and
 * only the button for the current step is turned back on, so the player can press nothing else.
 * The upgrade steps wait for NewStoreScript's gun and shield upgrade events, which this component
 * subscribes to while enabled. The other steps advance through the continue methods. Finishing
 * records the tutorial as shown in PreferenceManager, so later enables hide the component at once.
 */
using UnityEngine;

public class StoreTutorial : MonoBehaviour
{
    public GameObject bg;
    //Step reference to gameObejcts
    public GameObject welcomeDialog;
    public GameObject upgradeGunDialog;
    public GameObject upgradeGunDetailsDialog;
    public GameObject upgradeGunArrow;
    public GameObject upgradeGunSuccessDialog;
    public GameObject upgradeShieldDetailDialog;
    public GameObject upgradeShieldArrow;
    public GameObject upgradeShieldSuccessDialog;
    public GameObject tutorialCompleteDialog;

    public tk2dUIItem btnBack;
    public tk2dUIItem btnGunLeft;
    public tk2dUIItem btnGunRight;
    public tk2dUIItem btnHealthUpgrade;
    public tk2dUIItem btnShieldUpgrade;
    public tk2dUIItem btnUpgradeGun;
    public tk2dUIItem btnBuyGun;
    public tk2dUIItem btnSelectGun;
    public tk2dUIItem btnPlay;

    private void Awake()
    {
        
    }

    private void OnEnable()
    {
        // Returning here skips the event subscriptions, so a finished tutorial never reacts to
        // upgrades. The matching removals in OnDisable do no harm, because removing a handler that
        // was never added does nothing.
        if(PreferenceManager.getStoreTutorialShown())
        {
            gameObject.SetActive(false);
            return;
        }
        else
        {
            disableColliders();
            bg.SetActive(true);
            welcomeDialog.SetActive(true);
        }

        NewStoreScript.OnGunUpgraded += OnGunUpgraded;
        NewStoreScript.OnShieldUpgraded += OnShieldUpgraded;
    }

    void OnDisable()
    {
        NewStoreScript.OnGunUpgraded -= OnGunUpgraded;
        NewStoreScript.OnShieldUpgraded -= OnShieldUpgraded;
    }

    private void OnWelcomeContinuePressed()
    {
        welcomeDialog.SetActive(false);
        enableCollider(btnUpgradeGun.gameObject, true);
        upgradeGunDialog.SetActive(true);
    }
    private void OnUpgradeGunContinuePressed()
    {
        upgradeGunDialog.SetActive(false);
        bg.SetActive(false);
        upgradeGunDetailsDialog.SetActive(true);
        //Tween the button and arrow
        LeanTween.scale(btnUpgradeGun.gameObject, new Vector3(1.2f, 1.2f, 1.2f), 0.5f).setLoopPingPong();
        // The button grows to 1.2 times its size and back while the arrow moves 30 units left of
        // where it stands and back, each half-swing taking 0.5 seconds, both looping until
        // cancelled.
        LeanTween.moveX(upgradeGunArrow, upgradeGunArrow.transform.position.x - 30 , 0.5f).setLoopPingPong();
    }

    private void OnGunUpgraded()
    {
        // Cancelling can stop the scale tween anywhere between 1 and 1.2, so the next line sets
        // the scale back to 1.
        LeanTween.cancel(btnUpgradeGun.gameObject);
        btnUpgradeGun.transform.localScale = Vector3.one;
        upgradeGunDetailsDialog.SetActive(false);
        // The gun button is locked again so it cannot be pressed while the success dialog is up.
        enableCollider(btnUpgradeGun.gameObject, false);
        bg.SetActive(true);
        upgradeGunSuccessDialog.SetActive(true);
    }

    private void OnGunUpgradeSuccessContinue()
    {
        upgradeGunSuccessDialog.SetActive(false);
        bg.SetActive(true);
        enableCollider(btnShieldUpgrade.gameObject, true);
        upgradeShieldDetailDialog.SetActive(true);
    }
    private void OnUpgradeShieldContinuePressed()
    {           
        upgradeShieldDetailDialog.SetActive(false);
        bg.SetActive(false);
        LeanTween.scale(btnShieldUpgrade.gameObject, new Vector3(1.2f, 1.2f, 1.2f), 0.5f).setLoopPingPong();
        LeanTween.moveX(upgradeShieldArrow, upgradeShieldArrow.transform.position.x - 30 , 0.5f).setLoopPingPong();
        upgradeShieldArrow.SetActive(true);
    }
    
    void OnShieldUpgraded()
    {
        LeanTween.cancel(btnShieldUpgrade.gameObject);
        btnShieldUpgrade.transform.localScale = Vector3.one;
        upgradeShieldDetailDialog.SetActive(false);
        enableCollider(btnShieldUpgrade.gameObject, false);
        upgradeShieldSuccessDialog.SetActive(true);
        bg.SetActive(true);
        upgradeShieldArrow.SetActive(false);
    }
    private void OnShieldUpgradeSuccessContinue()
    {
        upgradeShieldSuccessDialog.SetActive(false);
        tutorialCompleteDialog.SetActive(true);
    }
    private void OnCompleteTutorialContinue()
    {
        tutorialCompleteDialog.SetActive(false);        
        bg.SetActive(false);
        // Only this step turns all colliders back on. If the tutorial is left before it, the store
        // buttons stay locked until the next enable runs the tutorial again.
        enableColliders();
        PreferenceManager.setStoreTutorialShowin();
    }
    
    void disableColliders()
    {
        enableCollider(btnBack.gameObject, false);
        enableCollider(btnGunLeft.gameObject, false);
        enableCollider(btnGunRight.gameObject, false);
        enableCollider(btnHealthUpgrade.gameObject, false);
        enableCollider(btnShieldUpgrade.gameObject, false);
        enableCollider(btnUpgradeGun.gameObject, false);
        enableCollider(btnBuyGun.gameObject, false);
        enableCollider(btnSelectGun.gameObject, false);
        enableCollider(btnPlay.gameObject, false);
    }

    public void enableColliders()
    {
        enableCollider(btnBack.gameObject, true);
        enableCollider(btnGunLeft.gameObject, true);
        enableCollider(btnGunRight.gameObject, true);
        enableCollider(btnHealthUpgrade.gameObject, true);
        enableCollider(btnShieldUpgrade.gameObject, true);
        enableCollider(btnUpgradeGun.gameObject, true);
        enableCollider(btnBuyGun.gameObject, true);
        enableCollider(btnSelectGun.gameObject, true);
        enableCollider(btnPlay.gameObject, true);
    }

    /// <summary>
    /// Each button needs a Collider component: GetComponent returns null otherwise, and setting
    /// enabled then throws.
    /// </summary>
    void enableCollider(GameObject btn, bool flag)
    {
        btn.GetComponent<Collider>().enabled = flag;
    }
}
