// Stands in for the Tapdaq ads SDK's manager: it prints what it is asked; requested ads load, are shown, then closed.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Tapdaq;

public enum AdTypes { None, Interstitial, Video, Rewarded, CPOverAll, CPCategory }

public enum AdSizes { Small, Large }

public class TapdaqManager : MonoBehaviour
{
	public static bool IsVideoAdLoaded;
	public static bool IsInterstitialAdLoaded;
	static TapdaqManager instance;

	// What a rewarded video grants, as the ad dashboard would set it.
	public int rewardAmount = 1;

	Action<AdTypes, AdSizes> onAdAvailable;
	bool isRewardedLoaded;
	readonly HashSet<string> loadedCrossPromotions = new HashSet<string>();

	public static TapdaqManager Instance
	{
		get
		{
			if (instance == null)
				instance = FindObjectOfType<TapdaqManager>();
			if (instance == null)
			{
				GameObject go = new GameObject("TapdaqManager");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<TapdaqManager>();
			}
			return instance;
		}
	}

	void Awake()
	{
		if (instance == null)
			instance = this;
	}

	public void InitTapdaq(Action<AdTypes, AdSizes> onAdAvailable, Action onConfigLoaded)
	{
		Debug.Log("[tapdaq] InitTapdaq");
		this.onAdAvailable = onAdAvailable;
		if (onConfigLoaded != null)
			onConfigLoaded();
	}

	public void LoadCrossPromotion(AdTypes type, AdSizes size)
	{
		Debug.Log("[tapdaq] LoadCrossPromotion " + type + " " + size);
		loadedCrossPromotions.Add(type + " " + size);
		if (onAdAvailable != null)
			onAdAvailable(type, size);
	}

	// A loaded cross-promotion stays available and is shown in the given image each time it is asked for.
	public bool ShowCrosspromotionAd(Image image, AdTypes type, AdSizes size)
	{
		bool shown = loadedCrossPromotions.Contains(type + " " + size);
		Debug.Log("[tapdaq] ShowCrosspromotionAd " + type + " " + size + (shown ? "" : ": none loaded"));
		return shown;
	}

	public void CrosspromotionAction(string action, AdTypes type)
	{
		Debug.Log("[tapdaq] CrosspromotionAction " + action + " " + type);
	}

	public void LoadAd(AdTypes type)
	{
		Debug.Log("[tapdaq] LoadAd " + type);
		// Marks the ad ready at once, with no request made; the Tapdaq SDK loads ads over the
		// network and reports later when one is ready.
		if (type == AdTypes.Video) IsVideoAdLoaded = true;
		else if (type == AdTypes.Interstitial) IsInterstitialAdLoaded = true;
		else if (type == AdTypes.Rewarded) isRewardedLoaded = true;
	}

	public void ShowInterstitial()
	{
		Debug.Log("[tapdaq] ShowInterstitial" + (IsInterstitialAdLoaded ? ": shown, closed" : ": none loaded"));
		IsInterstitialAdLoaded = false;
	}

	public void ShowVideo()
	{
		Debug.Log("[tapdaq] ShowVideo" + (IsVideoAdLoaded ? ": shown, closed" : ": none loaded"));
		IsVideoAdLoaded = false;
	}

	/// <summary>
	/// Grants the reward straight away when one is loaded, with no video played; the SDK rewards
	/// only after the video is watched.
	/// </summary>
	public void ShowRewardedVideo(Action<TDVideoReward> onReward)
	{
		Debug.Log("[tapdaq] ShowRewardedVideo" + (isRewardedLoaded ? ": shown, closed" : ": none loaded"));
		if (!isRewardedLoaded)
			return;
		isRewardedLoaded = false;
		if (onReward != null)
			onReward(new TDVideoReward { RewardAmount = rewardAmount });
	}

	public bool IsRewardedAdReady()
	{
		return isRewardedLoaded;
	}
}
