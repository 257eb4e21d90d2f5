// Stand-in for the ad network, which can't be had here: it serves no ads, it prints each banner and
// interstitial as it is loaded, shown, hidden and destroyed. An interstitial is loaded from LoadAd
// until it is shown or destroyed; a destroyed ad takes no more calls.
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
	internal class AdNetwork : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
	{
		private string ad;
		private bool loaded;
		private bool destroyed;

		private void Print (string what)
		{
			if (!destroyed) {
				Console.WriteLine ("[ads] " + ad + " " + what);
			}
		}

		public void CreateBannerView (string adUnitId, AdSize adSize, AdPosition position)
		{
			ad = "banner " + adSize.width + "x" + adSize.height + " " + position;
		}

		public void CreateInterstitialAd (string adUnitId)
		{
			ad = "interstitial";
		}

		public void LoadAd (AdRequest request)
		{
			Print ("loaded");
			loaded = !destroyed;
		}

		public void ShowBannerView ()
		{
			Print ("shown");
		}

		public void HideBannerView ()
		{
			Print ("hidden");
		}

		public void DestroyBannerView ()
		{
			Print ("destroyed");
			destroyed = true;
		}

		public bool IsLoaded ()
		{
			return loaded;
		}

		public void ShowInterstitial ()
		{
			if (loaded) {
				Print ("shown");
				loaded = false;
			}
		}

		public void DestroyInterstitial ()
		{
			DestroyBannerView ();
			loaded = false;
		}
	}
}
