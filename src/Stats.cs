/*
 * Fills the stats screen labels from PlayerPrefs each time it is enabled, so values saved by
 * finished games show on the next visit.
 */
using UnityEngine;

public class Stats : MonoBehaviour {
	private int last;
	private int best;
	private int totalGames;
	private int totalScore;
	private int average;

	
	public GameObject lastL;
	public GameObject bestL;
	public GameObject totalL;
	public GameObject totalScoreL;
	public GameObject averageL;

	// Use this for initialization
	void Start () {
	
	}

	void OnEnable () {
		last = PlayerPrefs.GetInt ("Score");
		best = PlayerPrefs.GetInt ("Best");
		totalGames = PlayerPrefs.GetInt ("totalGames");
		totalScore = PlayerPrefs.GetInt ("TotalScore");
		if (totalGames != 0) {
			// Integer division truncates: a total score of 17 over 4 games shows 4; zero games is
			// caught above to avoid dividing by zero.
			average = (totalScore / totalGames);
		} else {
			average = 0;
		}

		lastL.GetComponent<UILabel> ().text = "Last Score : " + last.ToString ();
		bestL.GetComponent<UILabel> ().text = "Best Score : " + best.ToString ();
		totalL.GetComponent<UILabel> ().text = "Total Games : " + totalGames.ToString ();
		totalScoreL.GetComponent<UILabel> ().text = "Total Score : " + totalScore.ToString ();
		averageL.GetComponent<UILabel> ().text = "Average : " + average.ToString ();

		

	}
	
	// Update is called once per frame
	void Update () {
	}
}
