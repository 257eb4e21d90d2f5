using UnityEngine;
using System.Collections;

/// <summary>
/// One play session: six colored blocks around a center whose color the player must match by word
/// before the countdown empties.
/// </summary>
public class Level4 : MonoBehaviour {
	/// <summary>
	/// The rotating dots.
	/// </summary>
	public GameObject Level;
	/// <summary>
	/// The game over window.
	/// </summary>
	public GameObject GameOver;
	/// <summary>
	/// The reference to the Game screen.
	/// </summary>
	public GameObject Game;
	private int colorNo;
	private int counter = 0;
	private Color blockColor;
	private Color centerColor;
	/// <summary>
	/// The start label object.
	/// </summary>
	public GameObject startLabelObj;
	/// <summary>
	/// The component that refers to start label object.
	/// </summary>
	private UILabel startLabel;

	private int Score;

	/// <summary>
	/// The scorer object.
	/// </summary>
	public GameObject scorerObj;
	/// <summary>
	/// The component that refers to scorer object.
	/// </summary>
	private UILabel scorer;
	/// <summary>
	/// The colors' array.
	/// </summary>
	private string[] colors = {
		"red",
		"blue",
		"green",
		"yellow",
		"pink",
		"orange",
		"purple",
		"black"
	};
	/// <summary>
	/// The hashes' array.
	/// </summary>
	private string[] hash = {
		"#ff1a1a",
		"#1aa3ff",
		"#1aff1a",
		"#ffff1a",
		"#ff4dd2",
		"#ffa31a",
		"#800040",
		"#000000"
	};
	/// <summary>
	/// Must equal used_Colors.Length and the number of non-"start" children of Level.
	/// </summary>
	private int total_blocks = 6;
	/// <summary>
	/// Holds this round's color indices, one per block. -1 marks an empty slot.
	/// </summary>
	private static int[] used_Colors = {
		-1,
		-1,
		-1,
		-1,
		-1,
		-1
	};
	/// <summary>
	/// Only ever set from used_Colors, so some block always carries the matching word.
	/// </summary>
	private static int centerColorNo;


	private int labelCounter = 5;
	/*timer variables*/
	public GameObject timer;
	private float timerFill = 1f;
	private float heartFill = 1f;
	/*timer variables*/

	/*mask*/
	public GameObject TransitionMask;
	/*mask*/


	//sound
	public AudioClip correctClick;
	public AudioClip gameOver;
	/*power heart*/

	public GameObject heartBack;

	/// <summary>
	/// This is 1 while the heart power runs. The heart gets no fill meanwhile.
	/// </summary>
	private int heartpow = 0;

	public AudioClip levelUnlockSound;

	// Use this for initialization
	void Awake () {
		scorer = scorerObj.GetComponent<UILabel> ();
	}

	/// <summary>
	/// Resets the session each time the game screen is shown, including on Retry.
	/// </summary>
	void OnEnable () {
		Level.gameObject.transform.rotation = Quaternion.AngleAxis (0, Vector3.forward);
		startLabelObj.SetActive (true);
		startLabelObj.GetComponent<UILabel> ().text = "Start";
		Level.GetComponent<UISprite> ().color = Color.white;
		Score = 0;
		timer.GetComponent<UISprite> ().fillAmount = 0;
		heartBack.GetComponent<UISprite> ().fillAmount = 0;
		heartpow = 0;
		scorer.text = Score.ToString ();
	}
	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Block k is colored from slot k and labeled from slot 5-k. For example, block 0 shows the
	/// word for block 5's color.
	/// </summary>
	private void RandomizeBlocks () {
		for (int y = 0; y< used_Colors.Length; y++){
			// Cleared first so the previous round's picks don't block this round's draws.
			used_Colors [y] = -1;	
		}
		while (counter < total_blocks) {
			colorNo = ColorNoCalc();
			used_Colors [counter] = colorNo;
			counter++;
		}
		counter = 0;
		foreach(Transform child in Level.transform){
			if(child.name != "start"){
				Color.TryParseHexString (hash [used_Colors [counter]], out blockColor);
				child.GetComponent<UISprite> ().color = blockColor;
				foreach (Transform grandChild in child.transform) {
					grandChild.GetComponent<UILabel> ().text = colors [used_Colors [labelCounter]];
				}
				counter++;
				labelCounter--;

			}
		}
		counter = 0;
		labelCounter = 5;
		changeCenterColor ();
	}

	/// <summary>
	/// Random.Range with ints excludes the upper bound, so the index is 0..7. Eight colors over six
	/// slots always leave a free one.
	/// </summary>
	private int ColorNoCalc () {
		colorNo = Random.Range (0, colors.Length);
		for (int i = 0; i < total_blocks; i++){
			if (used_Colors[i] == colorNo){
				ColorNoCalc ();
			}
		}
		return colorNo;
	}

	/// <summary>
	/// Starts the game; called via OnClick from the center "start" block.
	/// </summary>
	public void start() {
		startLabelObj.SetActive (false);
		TweenRotation tween = TweenRotation.Begin (Level, 0.5f, Quaternion.AngleAxis (Random.Range (10, 359), Vector3.forward));
		tween.delay = 0;
		tween.PlayForward ();
		EventDelegate.Add (tween.onFinished, RandomizeBlocks);
	}

	/// <summary>
	/// Called via OnClick from a color block.
	/// </summary>
	public void BlockClick() {
		string val =  UIButton.current.GetComponent<UILabel> ().text;

		// Compares the tapped block's word, not its fill, with the center color.
		if (val == colors [centerColorNo]) {
			Score++;
			scorer.text = Score.ToString ();
			AudioSource.PlayClipAtPoint(correctClick, new Vector3(0, 0, 0));
			RandomizeBlocks ();
			if(heartpow != 1){
			heartBack.GetComponent<UISprite> ().fillAmount = heartBack.GetComponent<UISprite> ().fillAmount + 0.1f;
			if(heartBack.GetComponent<UISprite> ().fillAmount == 1){
				heartpow = 1;
				AudioSource.PlayClipAtPoint(levelUnlockSound, new Vector3(0, 0, 0));
				StartCoroutine("HeartTimerMethod");
			}

			}
		} else {
			StopCoroutine ("TimerMethod");
			AudioSource.PlayClipAtPoint(gameOver, new Vector3(0, 0, 0));
			// A missing "Best" key reads as 0, so any positive score is stored.
			if(PlayerPrefs.GetInt("Best") < Score){
				PlayerPrefs.SetInt ("Best", Score);
				PlayerPrefs.SetString ("newHighScore", "true");
			}
			PlayerPrefs.SetInt ("Score", Score);
			GameOver.SetActive (true);
			Transition ();	
			Game.SetActive (false);
		}
	}

	private void changeCenterColor () {
		centerColorNo = used_Colors [Random.Range (0, used_Colors.Length)];
		Color.TryParseHexString (hash [centerColorNo], out centerColor);
		Level.GetComponent<UISprite> ().color = centerColor;
		// Stopping before starting keeps a single countdown, which restarts on every correct tap.
		StopCoroutine ("TimerMethod");
		StartCoroutine ("TimerMethod");
	}

	/// <summary>
	/// Timer 
	/// </summary>
	/// <returns>
	/// My Timer for game over.
	/// </returns>
	IEnumerator TimerMethod () {
		yield return new WaitForSeconds (0.1f);
		//timer
		timer.GetComponent<UISprite> ().fillAmount = 1;
		timerFill = timer.GetComponent<UISprite> ().fillAmount;
		// The countdown takes 100 steps of 0.01. It lasts at least 2 s under 25 points, 1 s from
		// 25 to 49, and 0.5 s from 50. Each wait ends on a frame, so short waits stretch to the
		// frame time.
		while (timerFill > 0f) {
			if ((Score >= 25) && (Score < 50)){
				yield return new WaitForSeconds (0.01f);
			} else if (Score >= 50){
				yield return new WaitForSeconds (0.005f);
			} else {
				yield return new WaitForSeconds (0.02f);
			}
			timerFill -= 0.01f;
			timer.GetComponent<UISprite> ().fillAmount = timerFill;
			
		}
		
		/*gameover*/
		if (timerFill <= 0f) {
			AudioSource.PlayClipAtPoint(gameOver, new Vector3(0, 0, 0));
			if(PlayerPrefs.GetInt("Best") < Score){
				PlayerPrefs.SetInt ("Best", Score);
				PlayerPrefs.SetString ("newHighScore", "true");
			}
			PlayerPrefs.SetInt ("Score", Score);
			GameOver.SetActive (true);
			Transition ();
			Game.SetActive (false);
		}
	}

	private void Transition()
	{
		TransitionMask.SetActive (true);
		TweenAlpha tween = TweenAlpha.Begin (TransitionMask, 0.6F, 0F);
		tween.from = 1F;
		tween.to = 0F;
		tween.delay = 0.1F;
		EventDelegate.Add (tween.onFinished, transitionFin);
		tween.PlayForward ();
	}
	
	/// <summary>
	/// Alpha is restored so the next fade starts opaque.
	/// </summary>
	private void transitionFin()
	{
		TransitionMask.SetActive (false);
		TransitionMask.GetComponent <UISprite>().alpha = 1F;
	}

	/// <summary>
	/// Timer 
	/// </summary>
	/// <returns>
	/// The heart power timer.
	/// </returns>
	IEnumerator HeartTimerMethod () {
		yield return new WaitForSeconds (0.1f);
		//timer

		heartFill = heartBack.GetComponent<UISprite> ().fillAmount;
		while (heartFill > 0f) {
			yield return new WaitForSeconds (0.02f);

			heartFill -= 0.01f;
			heartBack.GetComponent<UISprite> ().fillAmount = heartFill;
			
		}
		
		if (heartFill <= 0f) {
			AudioSource.PlayClipAtPoint(gameOver, new Vector3(0, 0, 0));
			heartpow = 0;
		}
	}
}
