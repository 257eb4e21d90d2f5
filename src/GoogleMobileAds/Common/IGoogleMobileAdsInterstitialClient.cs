using GoogleMobileAds.Api;
namespace GoogleMobileAds.Common
{
    // This interface is required to decouple the Google Mobile Ads C# plugin from any specific plugin
    // implementation.  Plugin implementors must create a concrete implementation of this interface.
    internal interface IGoogleMobileAdsInterstitialClient
    {
        void CreateInterstitialAd(string adUnitId);

        void LoadAd(AdRequest request);

        /// <summary>
        /// Lets callers check that the requested ad is ready before ShowInterstitial.
        /// </summary>
        bool IsLoaded();

        void ShowInterstitial();

        void DestroyInterstitial();
    }
}
