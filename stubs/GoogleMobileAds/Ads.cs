// Stand-in for the Google Mobile Ads plug-in's API. Its ads go through the first commit's client
// interfaces to AdNetwork, a plain stand-in of the ad network.
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize (320, 50);

		public AdSize (int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public int width { get; private set; }

		public int height { get; private set; }
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build ()
			{
				return new AdRequest ();
			}
		}
	}

	public class BannerView
	{
		private IGoogleMobileAdsBannerClient client = new AdNetwork ();

		public BannerView (string adUnitId, AdSize adSize, AdPosition position)
		{
			client.CreateBannerView (adUnitId, adSize, position);
		}

		public void LoadAd (AdRequest request)
		{
			client.LoadAd (request);
		}

		public void Show ()
		{
			client.ShowBannerView ();
		}

		public void Hide ()
		{
			client.HideBannerView ();
		}

		public void Destroy ()
		{
			client.DestroyBannerView ();
		}
	}

	public class InterstitialAd
	{
		private IGoogleMobileAdsInterstitialClient client = new AdNetwork ();

		public InterstitialAd (string adUnitId)
		{
			client.CreateInterstitialAd (adUnitId);
		}

		public void LoadAd (AdRequest request)
		{
			client.LoadAd (request);
		}

		public bool IsLoaded ()
		{
			return client.IsLoaded ();
		}

		public void Show ()
		{
			client.ShowInterstitial ();
		}

		public void Destroy ()
		{
			client.DestroyInterstitial ();
		}
	}
}
