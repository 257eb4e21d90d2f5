using UnityEngine;
using GoogleMobileAds.Api;

public class BannerAds : MonoBehaviour {

  public static BannerView bannerView;

void OnEnable ()
    {        
        // A banner is requested only when "NoAds" is not "true". The static field keeps
        // re-enabling from requesting a second one.
        if(PlayerPrefs.GetString("NoAds") != "true" ){
          if(bannerView == null)
          {
            RequestBanner();
          }
        }
       
    }
 void OnDisable ()
    {
       
    }
	
	// Update is called once per frame
	void Update () {

    // Checked every frame, so turning ads off takes effect while this object stays enabled.
    if(PlayerPrefs.GetString("NoAds") == "true" ){
      if(bannerView != null)
      {
      bannerView.Destroy();
      }
    }
	
	}
   public void RequestBanner()
    {
        string adUnitId = "YOUR_BANNER_AD_UNIT_ID";

       // Create a 320x50 banner at the top of the screen.
        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Top);

        // Create an empty ad request.
      
        AdRequest request=new AdRequest.Builder().Build();
         
         // Load the banner with the request.
        bannerView.LoadAd(request);
    } 
}
