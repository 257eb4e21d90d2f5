/*
 * Each time the game-over screen is enabled, it counts one more game over in a static counter that
 * BannerMenu reads to time its interstitial. It then reads the last and best scores saved in
 * PlayerPrefs, reports them and a running total to Social leaderboards and achievements, and fills
 * the two score labels. A stored flag triggers the high-score object and sound once.
 */
using UnityEngine;

public class GameOver : MonoBehaviour 
{
    private int lastScore;
    private int bestScore;
    public GameObject best;
    public GameObject last;
    public GameObject HighScore;
    public AudioClip highScoreSound;
    private int TotalScore;
    public static int GameOverCount=0;

    void OnEnable(){

      // BannerMenu resets this to zero after it shows an interstitial.
      GameOverCount++;

      lastScore = PlayerPrefs.GetInt("Score");
      bestScore = PlayerPrefs.GetInt("Best");
      
      Social.ReportScore (bestScore,"YOUR_LEADERBOARD_ID_1", (bool success) => {
      });
      
      if(lastScore>=100)
            Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_1", 100.0, (bool success) => {
        });
      // The two checks are independent, so a score of 250 reports both achievements as complete.
      if(lastScore>=200)
            Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_2", 100.0, (bool success) => {
        });
      
      
      TotalScore=PlayerPrefs.GetInt("TotalScore");
      // For example, a stored total of 350 and a last score of 40 gives 390, which is reported and
      // saved back.
      TotalScore=TotalScore+lastScore;
      
      
       Social.ReportScore (TotalScore,"YOUR_LEADERBOARD_ID_2", (bool success) => {
      });
      
        PlayerPrefs.SetInt("TotalScore",TotalScore);
        last.GetComponent<UILabel>().text = "Score: "+lastScore.ToString();
        best.GetComponent<UILabel>().text = "Best: "+bestScore.ToString();


        //to show new high score with sound
        if (PlayerPrefs.GetString("newHighScore") == "true")
        {
            HighScore.SetActive(true);
            AudioSource.PlayClipAtPoint(highScoreSound, new Vector3(0, 0, 0));
            // Clearing the flag means the high-score banner and sound play only once per new
            // record.
            PlayerPrefs.SetString("newHighScore", "false");
        }
    }

    void OnDisable(){
        HighScore.SetActive(false);
    }

    // Use this for initialization
    void Start () 
    {
      
    }



    // Update is called once per frame
    void Update () {
      
    }
}
