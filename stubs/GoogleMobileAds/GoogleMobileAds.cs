// Stands in for the Google Mobile Ads SDK (GoogleMobileAds.Api): the banner prints what it is asked.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class BannerView
	{
		public void Show()
		{
			Debug.Log("[admob] BannerView.Show");
		}

		public void Hide()
		{
			Debug.Log("[admob] BannerView.Hide");
		}
	}

	public class InterstitialAd
	{
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}
}
