using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Survives scene loads and drives Tapdaq cross-promotion: a small overall ad on the main menu, and
/// a large overall or category ad after listed levels.
/// </summary>
public class NORRELIATapdaqHandler : MonoBehaviour
{

    public GameObject mainMenuCPObject;
    public GameObject levelEndCPObject;

    public Image mainMenuImage;
    public Image levelEndImage;

    public static bool isMainMenuAd = false;

    //choosing interstitial at these levels (comma seperated, adding any level everytime)
    public string overallAtLevel = "06,12,18,24,30";
    //choosing interstitial at these levels (comma seperated, adding any level everytime)
    public string categoryAtLevel = "03,09,15,21,27";

    private bool isMenuAdHidden;

    //Cross Promotion main menu vaiable inits
    private AdTypes cpAdType = AdTypes.CPCategory;

    //this criteria is currently configured for two Cross Promotions type (one overall and one categiry)
    //0 means overall CP, 1 means category CP
    int CP_Range = 3;
    int NoOfCPType = 2;


    void Awake()
    {
        DontDestroyOnLoad(gameObject);

    }

    void Start()
    {
        //initializing Tapdaq
        TapdaqManager.Instance.InitTapdaq(OnAdAvailable, ConfigLoaded);
        //Overwriting black ad background so that our background will be visible on first time MainMenu is Overall Ad
        isMainMenuAd = true;
    }

    void Update()
    {
    }

    //delegate will call when any ad is laoded
    void OnAdAvailable(AdTypes type, AdSizes adsize)
    {
        Debug.Log("NORRELIATapdaqHandler: Ad Is Available");
        // Size is ignored, so either overall size becoming available retries the main-menu ad.
        if (type == AdTypes.CPOverAll)
        {
            ShowOverAllMainMenu();
        }
    }

    //delegate will call when Tapdaq configure get loaded
    void ConfigLoaded()
    {
        Debug.Log("NORRELIATapdaqHandler: Tapdaq config loaded");
        //Requesting overall small cross-promotion

        RequestMainMenuOverall();
    }

    private void RequestMainMenuOverall()
    {
        TapdaqManager.Instance.LoadCrossPromotion(AdTypes.CPOverAll, AdSizes.Small);
        // Loads are staggered 3 s apart: small overall now, large overall at 3 s, large category
        // at 6 s. Invoke finds methods by their string name, so renaming one silently breaks the
        // chain.
        Invoke("RequestOverallLarge", 3f);
    }

    private void RequestOverallLarge()
    {
    	TapdaqManager.Instance.LoadCrossPromotion(AdTypes.CPOverAll, AdSizes.Large);
        Invoke("RequestCategoryLarge", 3f);
    }

    private void RequestCategoryLarge()
    {
		TapdaqManager.Instance.LoadCrossPromotion(AdTypes.CPCategory, AdSizes.Large);	
    }


    //this will call when ad is available for Overall Menu Cross PromotionAd
    public void ShowOverAllMainMenu()
    {
        //if user closes ad without reload, so ad will not appear when user come back at MainMenu
        if(isMenuAdHidden)
            return;
        
        Debug.Log("NORRELIATapdaqHandler: Show Overall MainMenu");
        // The container is shown only if Tapdaq reports that it displayed the ad.
        mainMenuCPObject.SetActive(TapdaqManager.Instance.ShowCrosspromotionAd(mainMenuImage, AdTypes.CPOverAll, AdSizes.Small));
        isMainMenuAd = false;
    }

    #region LevelEndAD
    //show overall level end ad
    private void ShowOverallLevelEnd()
    {
        Debug.Log("NORRELIATapdaqHandler: Show Overall LevelEnd");
        levelEndCPObject.SetActive(TapdaqManager.Instance.ShowCrosspromotionAd(levelEndImage, AdTypes.CPOverAll, AdSizes.Large));
    }

    //show category level end ad
    private void ShowCategoryLevelEnd()
    {
        Debug.Log("NORRELIATapdaqHandler: Show Category LevelEnd");
        levelEndCPObject.SetActive(TapdaqManager.Instance.ShowCrosspromotionAd(levelEndImage, AdTypes.CPCategory, AdSizes.Large));
    }

    //request level end cross promotion ad
    public void RequestLevelEndAd(int currentLevel)
    {
        // The level is written as two digits plus a comma, so level 9 gives "09,", which is found
        // in categoryAtLevel once a comma closes its last entry. Category is checked first, so a level listed in both strings gets a
        // category ad.
        if ((categoryAtLevel + ",").Contains(String.Format("{0:00},", currentLevel)))
        {
            Debug.Log("NORRELIATapdaqHandler: Request Category LevelEnd");
            TapdaqManager.Instance.LoadCrossPromotion(AdTypes.CPCategory, AdSizes.Large);
            cpAdType = AdTypes.CPCategory;
        }
        else if ((overallAtLevel + ",").Contains(String.Format("{0:00},", currentLevel)))
        {
            Debug.Log("NORRELIATapdaqHandler: Request Overall LevelEnd");
            TapdaqManager.Instance.LoadCrossPromotion(AdTypes.CPOverAll, AdSizes.Large);
            cpAdType = AdTypes.CPOverAll;
        }
        else
        {
            // With None, ShowLevelEndAd, ClickLevelEndAd and CloseAd take no ad action for this
            // level.
            cpAdType = AdTypes.None;
        }
    }
		
    //game scene level end ad show
    public void ShowLevelEndAd()
    {
        // Uses the type chosen by the last RequestLevelEndAd, so that must run for the current
        // level first.
        if (cpAdType == AdTypes.CPCategory)
        {
            this.ShowCategoryLevelEnd();
        }
        else if (cpAdType == AdTypes.CPOverAll)
        {
            this.ShowOverallLevelEnd();
        }
    }
    #endregion

    #region Cross Promotion Functions

    public void ClickMainMenuAd()
    {
        Debug.Log("NORRELIATapdaqHandler: Clicked Overall MainMenu");
        TapdaqManager.Instance.CrosspromotionAction("GetItNow", AdTypes.CPOverAll);
		CloseMenuAd();
    }

    public void ClickLevelEndAd()
    {
        if (cpAdType == AdTypes.CPCategory)
        {
            Debug.Log("NORRELIATapdaqHandler: Clicked Category LevelEnd");
            TapdaqManager.Instance.CrosspromotionAction("GetItNow", AdTypes.CPCategory);
        }
        else if (cpAdType == AdTypes.CPOverAll)
        {
            Debug.Log("NORRELIATapdaqHandler: Clicked Overall LevelEnd");
            TapdaqManager.Instance.CrosspromotionAction("GetItNow", AdTypes.CPOverAll);
        }
		levelEndCPObject.SetActive(false);
    }

    public void CloseMenuAd()
    {
        // This object lives across scenes, so once set, the menu ad is not shown again by this
        // instance.
        isMenuAdHidden = true;
        mainMenuCPObject.SetActive(false);
    }

    public void CloseAd(GameObject adObject)
    {
        adObject.SetActive(false);
        if (cpAdType == AdTypes.CPCategory)
        {
            Debug.Log("NORRELIATapdaqHandler: Cancel Category LevelEnd");
            TapdaqManager.Instance.CrosspromotionAction("Cancel", AdTypes.CPCategory);
        }
        else if (cpAdType == AdTypes.CPOverAll)
        {
            Debug.Log("NORRELIATapdaqHandler: Cancel Overall LevelEnd");
            TapdaqManager.Instance.CrosspromotionAction("Cancel", AdTypes.CPOverAll);
        }
    }
    #endregion

    #region Manual ad switch (it is needed if remote settings OFF in Ads Plane)

    public void ShowCrossPromotionOnNoInventory(int currentLevel)
    {
        // Runs only when no video or interstitial is loaded and the level is not already scheduled
        // for a cross-promotion. Levels then alternate in blocks of CP_Range: 0-2 overall, 3-5
        // category, 6-8 overall. For example, level 7 gives 7/3=2 and 2%2=0, so overall.
        if (TapdaqManager.IsVideoAdLoaded == false && TapdaqManager.IsInterstitialAdLoaded == false && !(categoryAtLevel + ",").Contains(string.Format("{0:00},", currentLevel))
            && !(overallAtLevel + ",").Contains(string.Format("{0:00},", currentLevel)))
        {
            //Alternate Between Overall and Category
            if ((currentLevel / CP_Range) % NoOfCPType == 0)
            {
                // Setting cpAdType lets a later click or close report this ad's type.
                cpAdType = AdTypes.CPOverAll;
                this.ShowOverallLevelEnd();
            }
            else
            {
                cpAdType = AdTypes.CPCategory;
                this.ShowCategoryLevelEnd();
            }
		}
    }
    #endregion
}
