/*
 * When enabled, it hides BannerMenu's bottom banner and loads its own top banner, then activates
 * the level object named by the "fromLevel" PlayerPrefs string and adds one to a saved
 * games-played count that is reported to a leaderboard. OnDisable undoes this by deactivating the
 * same level object, showing the bottom banner again and destroying the top banner. Both methods
 * read "fromLevel" when they run, so the key must not change while this object is enabled.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class GameScript : MonoBehaviour {
  public GameObject Level1;
  public GameObject Level2;
  public GameObject Level3;
  public GameObject Level4;
  public BannerView topBannerView;
  private string fromLevel;
  private int totalGames;

   void OnEnable ()
    {
   
          // The top banner is loaded only when the menu banner exists, so no top banner is loaded
          // once BannerMenu has destroyed its banner.
          if(BannerMenu.bannerView != null)
          {   
            BannerMenu.bannerView.Hide();
            RequestBanner();
          }
      fromLevel=PlayerPrefs.GetString("fromLevel");
       // An empty or unmatched value activates no level.
       switch (fromLevel)
        {
            case "Level1":
                Level1.SetActive(true);
                break;
            case "Level2":
                Level2.SetActive(true);
                break;
            case "Level3":
                Level3.SetActive(true);
                break;
            case "Level4":
                Level4.SetActive(true);
                break;

        }
        //logic for total games
        
         totalGames=PlayerPrefs.GetInt("totalGames");
         // For example, a stored count of 9 becomes 10, and that is saved and reported.
         totalGames++;
         PlayerPrefs.SetInt("totalGames",totalGames);

          Social.ReportScore (totalGames,"YOUR_LEADERBOARD_ID_3", (bool success) => {
      });
         



    }
 void OnDisable ()
    {
        
        
       fromLevel=PlayerPrefs.GetString("fromLevel");
       switch (fromLevel)
        {
            case "Level1":
                Level1.SetActive(false);
                break;
            case "Level2":
                Level2.SetActive(false);
                break;
            case "Level3":
                Level3.SetActive(false);
                break;
            case "Level4":
                Level4.SetActive(false);
                break;

        }

        if(BannerMenu.bannerView != null)
          {   
            BannerMenu.bannerView.Show();
          }
          if(topBannerView != null)
          {   
            topBannerView.Destroy();
          }




    }
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void RequestBanner()
    {
        string adUnitId = "YOUR_BANNER_AD_UNIT_ID";

       // Create a 320x50 banner at the top of the screen.
        topBannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Top);

        // Create an empty ad request.
      
        AdRequest request=new AdRequest.Builder().Build();
         
         // Load the banner with the request.
        topBannerView.LoadAd(request);


    } 
}
