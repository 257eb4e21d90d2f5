using GoogleMobileAds.Api;
namespace GoogleMobileAds.Common
{
    // This interface is required to decouple the Google Mobile Ads C# plugin from any specific plugin
    // implementation.  Plugin implementors must create a concrete implementation of this interface.
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// The other calls take no handle and act on the one banner made here, so this call comes
        /// first.
        /// </summary>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        void LoadAd(AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();

    }

}
