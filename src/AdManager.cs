/*
 * Static ad facade for the game: it holds shared ad-unit keys and placement tags, keeps the Google
 * Mobile Ads banner and interstitial references, and routes interstitial requests to the
 * TapdaqManager singleton. The load and show entry points first check PreferenceManager.AdsRemoved
 * and do nothing when ads are off. RequestAdMobInterstitial must run before ShowAdmonInterstitial,
 * because the request records in loadedAdType which format it loaded and the show call dispatches
 * on that field. The instance handlers at the end log Google Mobile Ads events, and a banner load
 * event also triggers showAdmob.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System;

public class AdManager
{
    #region SHARED
    public static bool Islaunched = false;
    public static bool isRateUsShowing = false;
    public const string FB_LIKE = "https://www.facebook.com";

    public const string CB_APPID = "YOUR_CHARTBOOST_APP_ID";
    public const string CB_APPSIGNATURE = "YOUR_CHARTBOOST_APP_SIGNATURE";

    public const string HeyzapSDK_PublisherID = "YOUR_HEYZAP_PUBLISHER_ID";
    public const string AdMob_BannerAd = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
    public const string AdMob_AllInterstitial = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";

    // PlayerHeroBanner
    public const string PH_GAMELAUNCH = "game_launch";
    public const string PH_GAMELAUNCH_ADS = "ads_game_launch";
    public const string PH_GAMERESUME = "game_resume";
    public const string PH_LEVELCOMPLETE = "level_complete";
    public const string PH_STOREOPEN = "store_open";
    public const string PH_MAINMENU = "main_menu";
    public const string PH_MOPUB = "mopub_ads";
    public const string PH_MOREGAMES = "more_games";
    public const string PH_GANGWARSPROMO = "gangwars_promo";
    public const string PH_GANGWARSLEADERBOARDPROMO = "gangwars_leaderboard_promo";
    public const string PH_INAPPOPEN = "iap_open";

    /// <summary>
    /// Shared static ad objects. Nothing in this class assigns them, so ShowAdmobBanner and
    /// HideAdmobBanner null-check bannerView and do nothing until it is set elsewhere.
    /// </summary>
    public static GoogleMobileAds.Api.BannerView bannerView;
    public static GoogleMobileAds.Api.InterstitialAd interstitial;

    /// <summary>
    /// Platform ids. PLATFORM is a compile-time constant fixed to P_ANDROID, so any comparison
    /// against it is resolved when compiling.
    /// </summary>
    public const int P_ANDROID = 0;
    public const int P_AMAZON = 1;
    public const int PLATFORM = P_ANDROID;

    // MoPub
    public const string MP_AllInterstitial = "YOUR_MOPUB_INTERSTITIAL_AD_UNIT_ID";
    public const string MP_VIDEO = "YOUR_MOPUB_VIDEO_AD_UNIT_ID"; // Rewarded Video

    /// <summary>
    /// Format of the most recent interstitial request, written by RequestAdMobInterstitial and read
    /// by ShowAdmonInterstitial. It keeps its last value across calls, so a show without a fresh
    /// request replays the previous format.
    /// </summary>
    public static AdTypes loadedAdType;
    public static bool isBannerLoaded;
    #endregion

    #region ADMOB
    // Admob 
    public static void RequestAdmobBanner()
    {
    }


    public static void ShowAdmobBanner()
    {
        if (bannerView != null)
            bannerView.Show();
    }

    public static void HideAdmobBanner()
    {
        if (bannerView != null)
            bannerView.Hide();
    }

    /// <summary>
    /// Alternates formats by level parity. An odd Selected_Level such as 3 gives 3 % 2 = 1, so a
    /// video is loaded. An even one such as 4 gives 0, so an interstitial is loaded. A negative odd
    /// level gives -1, which is still non-zero and also picks video.
    /// </summary>
    public static void RequestAdMobInterstitial()
    {
        // Once ads are removed, loading is skipped entirely and loadedAdType keeps its previous
        // value.
        if (PreferenceManager.AdsRemoved)
            return;
        Debug.Log("Mopub Inside RequestAdMobInterstitial");
        if (Constants.Selected_Level % 2 != 0)
        {
            Debug.Log("Tapdaq video load request");
            SingeltonBase<TapdaqManager>.Instance.LoadAd(AdTypes.Video);
            loadedAdType = AdTypes.Video;
        }
        else if (Constants.Selected_Level % 2 == 0)
        {
            SingeltonBase<TapdaqManager>.Instance.LoadAd(AdTypes.Interstitial);
            loadedAdType = AdTypes.Interstitial;
            Debug.Log("Tapdaq full load request");
        }
        else
        {
            Debug.Log("Tapdaq No request sent");
        }

    }

    /// <summary>
    /// Shows whichever format the last request loaded. If loadedAdType matches neither Video nor
    /// Interstitial, no show call is made.
    /// </summary>
    public static void ShowAdmonInterstitial()
    {
        if (PreferenceManager.AdsRemoved)
            return;
        Debug.Log("Mopub Inside ShowAdmonInterstitial");
        {
            if (loadedAdType == AdTypes.Video)
            {
                Debug.Log("Tapdaq video show request");
                SingeltonBase<TapdaqManager>.Instance.ShowVideo();
            }
            else if(loadedAdType == AdTypes.Interstitial)
            {
                Debug.Log("Tapdaq full show request");
                SingeltonBase<TapdaqManager>.Instance.ShowInterstitial();
            }
        }

    }

    public static void cacheChartBoost()
    {
    }

    public static void showChartBoost()
    {
    }


    public static void loadBanner()
    {
        if (!PreferenceManager.AdsRemoved)
        {
            try
            {
            }
            catch
            {
                // Failed to show banner
            }
        }
    }

    public static void showAdmob()
    {
        if (!PreferenceManager.AdsRemoved)
        {
            try
            {
            }
            catch
            {
            }
        }
    }

    public static void hideAdmob()
    {
        try
        {
            Debug.Log("Banner is now Hide");
        }
        catch
        {

        }
    }

    #endregion

    #region PLAYER HERO

    public static void ShowPHContent(string tag)
    {
    }

    #endregion

    #region MOPUB

    public static void LoadMopubInterstitial()
    {
        if (!PreferenceManager.AdsRemoved)
        {
        }
    }

    public static void ShowMopubInterstitial()
    {
        if (!PreferenceManager.AdsRemoved)
        {
            Debug.Log("Mopub full show");
            try
            {
            }
            catch
            {
            }
        }
    }

    public static void LoadMopubVideo()
    {
        if (!PreferenceManager.AdsRemoved)
        {
            try
            {
            }
            catch
            {

            }

        }
    }

    public static void ShowMopubVideo()
    {
        if (!PreferenceManager.AdsRemoved)
        {
            Debug.Log("Mopub video show");
            try
            {
            }
            catch
            {

            }
        }
    }


    /// <summary>
    /// Looks the manager up by the UpsightManager tag on every access instead of caching it. The
    /// scene therefore needs an object with that tag carrying an UpsightAdmanager component
    /// whenever this property is read.
    /// </summary>
    public static UpsightAdmanager upSightAdmanager { get { return GameObject.FindGameObjectWithTag("UpsightManager").GetComponent<UpsightAdmanager>(); } }

    #endregion

    #region ADMOB EVENTS
    /// <summary>
    /// Instance handler for a banner load event. It reuses the static showAdmob path, so the
    /// AdsRemoved check still applies.
    /// </summary>
    public void HandleAdLoaded(object sender, EventArgs args)
    {
        UnityEngine.Debug.Log("HandleAdLoaded event received.");
        showAdmob();
    }

    /// <summary>
    /// Only logs the failure message from the event arguments; no retry is scheduled here.
    /// </summary>
    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        UnityEngine.Debug.Log("HandleFailedToReceiveAd event received with message: "
                            + args.Message);
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
        UnityEngine.Debug.Log("HandleAdOpened event received");
    }

    void HandleAdClosing(object sender, EventArgs args)
    {
        UnityEngine.Debug.Log("HandleAdClosing event received");
    }

    public void HandleAdClosed(object sender, EventArgs args)
    {
        UnityEngine.Debug.Log("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        UnityEngine.Debug.Log("HandleAdLeftApplication event received");
    }

    /// <summary>
    /// The interstitial handlers only log. Showing is driven by ShowAdmonInterstitial, not by these
    /// events.
    /// </summary>
    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        UnityEngine.Debug.Log("HandleInterstitialLoaded event received.");
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        UnityEngine.Debug.Log("HandleInterstitialFailedToLoad event received with message: "
                            + args.Message);
    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
        UnityEngine.Debug.Log("HandleInterstitialOpened event received");
    }

    void HandleInterstitialClosing(object sender, EventArgs args)
    {
        UnityEngine.Debug.Log("HandleInterstitialClosing event received");
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        UnityEngine.Debug.Log("HandleInterstitialClosed event received");
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        UnityEngine.Debug.Log("HandleInterstitialLeftApplication event received");
    }
    #endregion
    /// <summary>
    /// Static flags shared with other code; none of them is read or written within this class.
    /// </summary>
    public static bool isExitPressed = false;
    public static bool areAdsInitialized;

    public static bool showInterstatialWhenLoaded;
}
