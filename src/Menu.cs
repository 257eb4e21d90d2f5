/*
 * Drives the menu scene: every NGUI button calls Button, which switches on the pressed button's
 * name to show or hide screen objects, change time scale, or start a purchase, a share or a Play
 * Games view. Screen changes go through Transition, which shows a mask and fades it out, and
 * transitionFin hides it again and restores full alpha for the next change. Settings live in
 * PlayerPrefs: "sound" is written by TogleSound and read in OnEnable, "NoAds" is written by the
 * purchase handler and polled in Update, and each level button stores "fromLevel".
 */
using UnityEngine;
using System.Collections;
using System.IO; 
using System;
using System.Linq; 
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GooglePlayGames.BasicApi;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

public class Menu : MonoBehaviour {

	public GameObject MainMenu;
	public GameObject LevelsMenu;
	public GameObject Game;
	public GameObject GameOver;
	public GameObject soundOn;
	public GameObject soundOff;
	public GameObject TransitionMask;
	public GameObject statsScreen;
	public GameObject ExitScreen;
	public GameObject helpScreen;
	public GameObject playGameScreen;
	public GameObject pauseScreen;
	public GameObject NoAdsButton;
	
	/// <summary>
	/// Set while ShareScreenshot runs, so a second Share press does not start another capture.
	/// </summary>
	private bool isProcessing;
	/// <summary>
	/// Becomes true when an Authenticate callback runs; the leaderboards and achievements cases
	/// test it to decide whether to sign in first.
	/// </summary>
	public bool playLoggedIn;
	private const string noAdsProduct = "ralrimex.wcolour.noads";

	void Awake()
	{		
		// Makes Play Games the Social platform before Start authenticates through
		// Social.localUser.
		PlayGamesPlatform.Activate ();
		// The purchase result arrives later through this event, after the noAds case starts a
		// purchase.
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceeded;
	}

	/// <summary>
	/// Stores "NoAds" when the no-ads product is bought; the ads and the noAds button read it.
	/// </summary>
	private void purchaseSucceeded(string productId) {
		if (productId == noAdsProduct) {
			PlayerPrefs.SetString("NoAds", "true");
		}
	}

	void OnEnable() {
		// Undoes a pause left at time scale 0 when this object is enabled again.
		Time.timeScale = 1;
		// Only "off" is acted on; any other stored value leaves the listener and icons as they
		// are.
		if (PlayerPrefs.GetString("sound") == "off") {
			AudioListener.pause = true;
			soundOn.SetActive (false);
			soundOff.SetActive (true);
		}
	}

	void Start () {
		Social.localUser.Authenticate ((bool success) => {
			playLoggedIn = true;
		});
	}
	
	// Update is called once per frame
	void Update () {
		// Polled every frame, so the button disappears on the frame after purchaseSucceeded stores
		// the flag.
		if (PlayerPrefs.GetString ("NoAds") == "true") {
			NoAdsButton.SetActive(false);
		}
	}

	public void Button() {
		// The pressed button's GameObject name picks the case; names not listed do nothing.
		string val = UIButton.current.name;
		switch (val) {
			case "play":
				MainMenu.SetActive (false);
				Transition ();
				LevelsMenu.SetActive (true);
				
				break;
			
			case "Level1":
				// Each level case records the chosen level in "fromLevel", then hides the level
				// list and shows the one shared Game screen.
				PlayerPrefs.SetString ("fromLevel", "Level1");
				LevelsMenu.SetActive (false);
				Transition ();
				Game.SetActive (true);
				break;
			
			case "Level2":
				PlayerPrefs.SetString ("fromLevel", "Level2");
				LevelsMenu.SetActive (false);
				Transition ();
				Game.SetActive (true);
				break;

			case "Level3":
				PlayerPrefs.SetString ("fromLevel", "Level3");
				LevelsMenu.SetActive (false);
				Transition ();
				Game.SetActive (true);
				break;
			
			case "Level4":
				PlayerPrefs.SetString ("fromLevel", "Level4");
				LevelsMenu.SetActive (false);
				Transition ();
				Game.SetActive (true);
				break;

			case "Retry":
				GameOver.SetActive (false);
				Transition ();
				Game.SetActive (true);
				break;

			case "Home":
				// Time scale is global and outlasts a scene load, so a paused game is resumed
				// before scene index 1 loads.
				Time.timeScale = 1;
				Transition ();
				Application.LoadLevel (1);
				break;

			case "Share":
				if (!isProcessing)
					StartCoroutine(ShareScreenshot());
				break;
			
			case "backtoMenu":
				LevelsMenu.SetActive (false);
				Transition ();
				MainMenu.SetActive (true);
				break;

			case "backtoMenufromStats":
				statsScreen.SetActive (false);
				Transition ();
				MainMenu.SetActive (true);
				break;
			
			case "backtoMenufromHelp":
				// Help is shown over the main menu without hiding it, so closing it only hides the
				// help screen; Exit and noExit overlay the same way.
				helpScreen.SetActive (false);
				Transition ();
				break;

			case "backtoMenufromPlayGames":
				playGameScreen.SetActive (false);
				Transition ();
				MainMenu.SetActive (true);
				break;

			case "playGames":
				MainMenu.SetActive (false);
				Transition ();
				playGameScreen.SetActive (true);
				break;

			case "help":
				helpScreen.SetActive (true);
				Transition ();
				break;

			case "stats":
				statsScreen.SetActive (true);
				Transition ();
				MainMenu.SetActive (false);
				break;

			case "pause":
				Transition ();
				// Stopping time freezes time-scaled updates until resume or Home sets the scale
				// back to 1.
				Time.timeScale = 0;
				pauseScreen.SetActive (true);
				break;

			case "noAds":
				GoogleIAB.purchaseProduct (noAdsProduct);
				break;

			case "resume":
				Transition ();
				Time.timeScale = 1;
				pauseScreen.SetActive (false);
				break;

			case "Exit":
				ExitScreen.SetActive (true);
				Transition ();
				break;

			case "noExit":
				Transition ();
				ExitScreen.SetActive (false);
				break;

			case "yesExit":
				Application.Quit();
				break;

			case "rate":
				Application.OpenURL("market://details?id=com.ralrimex.wcolour");
				break;

			case "leaderboards":
				// Without a completed sign-in, the platform is activated and authentication runs
				// first, and the leaderboard UI opens from its callback.
				if(!playLoggedIn) {
					PlayGamesPlatform.Activate ();
					Social.localUser.Authenticate ((bool success) => {
						playLoggedIn = true;
						Social.ShowLeaderboardUI ();
					});
				} else {
					Social.ShowLeaderboardUI ();
				}
				break;
				
			case "achievments":
				if(!playLoggedIn) {
					PlayGamesPlatform.Activate ();
					Social.localUser.Authenticate ((bool success) => {
						playLoggedIn = true;
						Social.ShowAchievementsUI ();
					});
				} else {
					Social.ShowAchievementsUI ();
				}
				break;
		}
	}

	public void TogleSound() {
		// The listener's pause state decides the branch; the icons and the stored "sound" value
		// follow it.
		if(!AudioListener.pause) {
			AudioListener.pause = true;
			soundOn.SetActive(false);
			soundOff.SetActive(true);
			PlayerPrefs.SetString("sound", "off");
		} else {
			AudioListener.pause = false;
			soundOff.SetActive(false);
			soundOn.SetActive(true);
			PlayerPrefs.SetString("sound", "on");
		}
	}

	public IEnumerator ShareScreenshot()
	{
		isProcessing = true;
		// wait for graphics to render
		yield return new WaitForEndOfFrame();
		
		// Timestamped to the second, so a share in a later second gets a new file name.
		string fileName = System.DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + "_scoreDots.png";
		string destination = Path.Combine(Application.persistentDataPath, fileName);
		// The polling below waits for this bare file name to appear at destination before sharing
		// it.
		Application.CaptureScreenshot(fileName);
		
		// In the editor no intent is built and the flag is simply cleared.
		if (!Application.isEditor)
		{
			// The capture is written after this call returns, so the intent waits for the file.
			while (!File.Exists(destination)) {
				yield return null;
			}

			// block to open android sharing activity
			AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
			AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
			// Builds an ACTION_SEND intent carrying the screenshot as a file URI stream of type
			// image/png, then hands it to Unity's current activity.
			intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
			
			AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
			AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + destination);
			
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
			intentObject.Call<AndroidJavaObject>("setType", "image/png");
			
			AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");

			currentActivity.Call("startActivity", intentObject);
			
			// end block
		}
		isProcessing = false;
		
		
	}

	private void Transition()
	{
		TransitionMask.SetActive (true);
		// Fades the mask from opaque to transparent over 0.6 seconds after a 0.1 second delay,
		// hiding the screen swap made around this call.
		TweenAlpha tween = TweenAlpha.Begin (TransitionMask, 0.6F, 0F);
		tween.from = 1F;
		tween.to = 0F;
		tween.delay = 0.1F;
		EventDelegate.Add (tween.onFinished, transitionFin);
		tween.PlayForward ();
	}
	
	private void transitionFin()
	{
		TransitionMask.SetActive (false);
		// Resets alpha to 1 so the next Transition starts from a fully opaque mask.
		TransitionMask.GetComponent <UISprite>().alpha = 1F;
	}

}
