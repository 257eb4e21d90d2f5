using UnityEngine;
using GoogleMobileAds.Api;

public class BannerMenu : MonoBehaviour {

  /// <summary>
  /// Static so that GameScript can hide and show this bottom banner during play.
  /// </summary>
  public static BannerView bannerView;
  public InterstitialAd interstitial;

   void OnEnable ()
    {
        if(PlayerPrefs.GetString("NoAds") != "true" ){
            if(bannerView == null)
            {
              RequestBanner();
            }

            if(interstitial==null){
             RequestInterstitial();
            }
        }
       
    }
 void OnDisable ()
    {
        // The menu banner lives only while this object is enabled.
        if(bannerView != null){bannerView.Destroy(); bannerView = null;}
    }

 void Update () {

    if(PlayerPrefs.GetString("NoAds") == "true" ){
      if(bannerView != null ){bannerView.Destroy(); bannerView = null;}
      if(interstitial!=null){interstitial.Destroy();}
    }else{
        // The interstitial is shown only after at least five game-overs counted by GameOver.
        // Resetting the count means the next one needs five more; a shown interstitial is used
        // up, so a new one is loaded for it.
        if (interstitial.IsLoaded()&&GameOver.GameOverCount>=5) 
        {
            interstitial.Show();
         GameOver.GameOverCount=0;
         RequestInterstitial();
        }

    }
	
	}
   public void RequestBanner()
    {
        string adUnitId = "YOUR_BANNER_AD_UNIT_ID";

       // Create a 320x50 banner at the bottom of the screen.
        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);

        // Create an empty ad request.
      
        AdRequest request=new AdRequest.Builder().Build();
         
         // Load the banner with the request.
        bannerView.LoadAd(request);
    } 
    
    
     public void RequestInterstitial()
    {
        string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

        // Create an interstitial.
          interstitial = new InterstitialAd(adUnitId);
        


        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();

        // Load the interstitial with the request.
        interstitial.LoadAd(request);
    }
    
    
}
