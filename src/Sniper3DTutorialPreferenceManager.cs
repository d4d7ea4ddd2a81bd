/// <summary>
/// Stores tutorial-completion flags in Unity PlayerPrefs, one integer key per tutorial, through
/// static get and set pairs that need no instance. Each setter writes 1 for true and 0 for false.
/// Each reading getter treats any nonzero stored value as true and a missing key as false, so a
/// fresh install reports every tutorial it reads as not yet seen. The class holds no state of its
/// own: callers on any screen read and write the same keys, and the values reach disk only when
/// Unity saves PlayerPrefs.
/// </summary>
public class Sniper3DTutorialPreferenceManager
{
    /// <summary>
    /// Each key string is the PlayerPrefs name, so renaming one makes existing players' saved
    /// progress unreadable and shows that tutorial again.
    /// </summary>
    private const string SNIPER3D_GAMEPLAY_TUTORIAL = "SNIPER3D_GAMEPLAY_TUTORIAL";
    private const string SNIPER3D_GAMEPLAY_TUTORIAL2 = "SNIPER3D_GAMEPLAY_TUTORIAL2";
    private const string SNIPER3D_GAMEPLAY_TUTORIAL3 = "SNIPER3D_GAMEPLAY_TUTORIAL3";
    private const string SNIPER3D_MENU_TUTORIAL = "SNIPER3D_MENU_TUTORIAL";
    private const string SNIPER3D_STORE_TUTORIAL = "SNIPER3D_STORE_TUTORIAL";
    private const string SNIPER3D_STORE_TUTORIAL_BUY_GUN = "SNIPER3D_STORE_TUTORIAL_BUY_GUN";
    private const string SNIPER3D_STORE_TUTORIAL_HIRE_SQUAD = "SNIPER3D_STORE_TUTORIAL_HIRE_SQUAD";
    private const string SNIPER3D_GAMEPLAY_STICKYBOMB_TUTORIAL = "SNIPER3D_GAMEPLAY_STICKYBOMB_TUTORIAL";
    private const string SNIPER3D_GAMEPLAY_MOVEMENTTUTORIAL = "SNIPER3D_GAMEPLAY_MOVEMENTTUTORIAL";

    public static bool GetHasBeenThroughGamePlayTutorial()
    {
        // The default 0 applies when the key has never been written, which is why a new player
        // reads false here.
        int state = UnityEngine.PlayerPrefs.GetInt(SNIPER3D_GAMEPLAY_TUTORIAL, 0);
        // Any nonzero value counts as done, so a value of 2 written elsewhere still reads true.
        return state != 0 ? true : false;
    }

    public static void SetHasBeenThroughGamePlayTutorial(bool flag)
    {
        // Passing false writes 0 rather than deleting the key, and the getter reads that the same
        // as a missing key.
        if(flag){
            UnityEngine.PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_TUTORIAL, 1);
        }else{
            UnityEngine.PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_TUTORIAL, 0);
        }
    }

    public static bool GetHasBeenThroughGamePlayTutorial2()
    {
        int state = UnityEngine.PlayerPrefs.GetInt(SNIPER3D_GAMEPLAY_TUTORIAL2, 0);
        return state != 0 ? true : false;
    }
    
    public static void SetHasBeenThroughGamePlayTutorial2(bool flag)
    {
        if(flag){
            UnityEngine.PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_TUTORIAL2, 1);
        }else{
            UnityEngine.PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_TUTORIAL2, 0);
        }
    }

    public static bool GetHasBeenThroughGamePlayTutorial3()
    {
        int state= UnityEngine.PlayerPrefs.GetInt(SNIPER3D_GAMEPLAY_TUTORIAL3, 0);
        return state != 0 ? true : false;
    }
    
    public static void SetHasBeenThroughGamePlayTutorial3(bool flag)
    {
        if(flag){
            UnityEngine.PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_TUTORIAL3, 1);
        }else{
            UnityEngine.PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_TUTORIAL3, 0);
        }
    }

    public static bool GetHasBeenThroughMenuTutorial()
    {
        int state= UnityEngine.PlayerPrefs.GetInt(SNIPER3D_MENU_TUTORIAL, 0);
        return state != 0 ? true : false;
    }
    
    public static void SetHasBeenThroughMenuTutorial(bool flag)
    {
        if(flag){
            UnityEngine.PlayerPrefs.SetInt(SNIPER3D_MENU_TUTORIAL, 1);
        }else{
            UnityEngine.PlayerPrefs.SetInt(SNIPER3D_MENU_TUTORIAL, 0);
        }
    }

    public static bool GetHasBeenThroughStoreTutorial()
    {
        // The store, buy-gun and hire-squad keys are separate, so finishing one store step leaves
        // the others reading false.
        int state= UnityEngine.PlayerPrefs.GetInt(SNIPER3D_STORE_TUTORIAL, 0);
        return state != 0 ? true : false;
    }
    
    public static void SetHasBeenThroughStoreTutorial(bool flag)
    {
        if(flag){
            UnityEngine.PlayerPrefs.SetInt(SNIPER3D_STORE_TUTORIAL, 1);
        }else{
            UnityEngine.PlayerPrefs.SetInt(SNIPER3D_STORE_TUTORIAL, 0);
        }
    }

    public static bool GetHasBeenThroughStoreTutorialBuyGun()
    {
        int state= UnityEngine.PlayerPrefs.GetInt(SNIPER3D_STORE_TUTORIAL_BUY_GUN, 0);
        return state != 0 ? true : false;
    }
    
    public static void SetHasBeenThroughStoreTutorialBuyGun(bool flag)
    {
        if(flag){
            UnityEngine.PlayerPrefs.SetInt(SNIPER3D_STORE_TUTORIAL_BUY_GUN, 1);
        }else{
            UnityEngine.PlayerPrefs.SetInt(SNIPER3D_STORE_TUTORIAL_BUY_GUN, 0);
        }
    }

    public static bool GetHasBeenThroughStoreTutorialHireSquad()
    {
        int state= UnityEngine.PlayerPrefs.GetInt(SNIPER3D_STORE_TUTORIAL_HIRE_SQUAD, 0);
        return state != 0 ? true : false;
    }
    
    public static void SetHasBeenThroughStoreTutorialHireSquad(bool flag)
    {
        if(flag){
            UnityEngine.PlayerPrefs.SetInt(SNIPER3D_STORE_TUTORIAL_HIRE_SQUAD, 1);
        }else{
            UnityEngine.PlayerPrefs.SetInt(SNIPER3D_STORE_TUTORIAL_HIRE_SQUAD, 0);
        }
    }

    public static bool GetHasBeenThroughSquadChangeTutorial()
    {
        // This pair reads and writes the value under the sticky-bomb key constant.
        int state= UnityEngine.PlayerPrefs.GetInt(SNIPER3D_GAMEPLAY_STICKYBOMB_TUTORIAL, 0);
        return state != 0 ? true : false;
    }
    
    public static void SetHasBeenThroughSquadChangeTutorial(bool flag)
    {
        if(flag){
            UnityEngine.PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_STICKYBOMB_TUTORIAL, 1);
        }else{
            UnityEngine.PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_STICKYBOMB_TUTORIAL, 0);
        }
    }

    public static bool GetHasBeenThroughGamePlayMovementTutorial()
    {
        return true;
    }
    
    public static void SetHasBeenThroughGamePlayMovementTutorial(bool flag)
    {
        if(flag){
            UnityEngine.PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_MOVEMENTTUTORIAL, 1);
        }else{
            UnityEngine.PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_MOVEMENTTUTORIAL, 0);
        }
    }
}
