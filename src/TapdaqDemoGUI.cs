/*
 * Connects UI button handlers to the TapdaqManager singleton. Init hands the manager two
 * callbacks, the Request and Load methods ask it to fetch an ad of a given type and size, and the
 * Show and Click methods display or act on what was fetched. Rewarded videos report back through
 * RewardUser, which writes the amount into rewardtxt.
 */
using UnityEngine;
using UnityEngine.UI;

public class TapdaqDemoGUI: MonoBehaviour{
	private TapdaqManager mgr;
	public Image overallImg;
	public Image categoryImg;
	public Image overallImgLarge;
	public Image categoryImgLarge;

	public Text rewardtxt;

	// Use this for initialization
	void Start () {
		// Cached only here, and every handler below dereferences mgr, so no button may fire before
		// Start has run.
		mgr = TapdaqManager.Instance;
	}

	// Callback fired when an ad is available
	public void OnAdAvailable(AdTypes type, AdSizes AdSize){
		Debug.Log("Demo: Ad Is Available. [Type: "+type+", Size: "+AdSize);
	}

	// Callback fired when Tapdaq is initialized, CrossPromotion Ad is available and ready to be shown.
	public void onTapdaqInitialized(){
	
	}

	// Buy this function to initialize tapdaq
	public void Init(){
		Debug.Log("Demo: Init");
		// onTapdaqInitialized is empty, so initialization shows up only through this log line and
		// later OnAdAvailable logs.
		mgr.InitTapdaq(OnAdAvailable,onTapdaqInitialized);
	}

	public void RequestoverAll(){
		mgr.LoadCrossPromotion(AdTypes.CPOverAll,AdSizes.Small);	
	}

	public void RequestoverAllLarge(){
		mgr.LoadCrossPromotion(AdTypes.CPOverAll,AdSizes.Large);	
	}

	public void RequestCategory(){
		mgr.LoadCrossPromotion(AdTypes.CPCategory,AdSizes.Small);
	}

	public void RequestCategoryLarge(){
		mgr.LoadCrossPromotion(AdTypes.CPCategory,AdSizes.Large);
	}

	public void ShowOverAll(){
		// Each Show method pairs one of the four Image fields with the same type and size that its
		// Request method loaded.
		mgr.ShowCrosspromotionAd(overallImg,AdTypes.CPOverAll,AdSizes.Small);	
	}

	public void ShowOverAllLarge(){
		mgr.ShowCrosspromotionAd(overallImgLarge,AdTypes.CPOverAll,AdSizes.Large);	
	}

	public void ShowCategory(){
		mgr.ShowCrosspromotionAd(categoryImg,AdTypes.CPCategory,AdSizes.Small);	
	}

	public void ShowCategoryLarge(){
		mgr.ShowCrosspromotionAd(categoryImgLarge,AdTypes.CPCategory,AdSizes.Large);	
	}

	public void ClickOverAll(){
		mgr.CrosspromotionAction("GetItNow",AdTypes.CPOverAll);	
	}

	public void ClickCategory(){
		mgr.CrosspromotionAction("GetItNow",AdTypes.CPCategory);	
	}

	public void LoadInterstitial(){
		mgr.LoadAd (AdTypes.Interstitial);
	}

	public void ShowInterstitial(){
		mgr.ShowInterstitial();
	}


	public void LoadVideo(){
		mgr.LoadAd (AdTypes.Video);
	}
	
	public void ShowVideo(){
		mgr.ShowVideo();
	}

	public void LoadRewardedVideo(){
		mgr.LoadAd (AdTypes.Rewarded);
	}

	public void ShowRewardedVideo(){
		mgr.ShowRewardedVideo (RewardUser);

	}

	public void RewardUser(Tapdaq.TDVideoReward videoReward)
	{
		// The amount follows the "Reward:==" prefix, so an amount of 5 reads "Reward:==5".
		rewardtxt.text = "Reward:=="+videoReward.RewardAmount;
	}


	public void isRewardedAdready(){
		Debug.Log("Demo: isRewardedAdReady" + mgr.IsRewardedAdReady());
	}

	void OnGUI () {
	}
}
