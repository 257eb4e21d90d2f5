using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using GooglePlayGames;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job of shared/JOBS.md, and the rules they rest on.
/// </summary>
public partial class GameTests
{
	[Fact]
	public void J1_SplashFillsTheBarThenLoadsTheMenuAfterThreeSeconds ()
	{
		UISprite bar = Find ("loading").GetComponent<UISprite> ();
		// The bar stays empty through 2.9 s and is part-filled at 3.05 s; by 3.15 s the menu has
		// loaded and the splash's loading object no longer exists.
		Host.Run (2.9f);
		Assert.Equal (0f, bar.fillAmount);
		Host.Run (0.15f);
		Assert.InRange (bar.fillAmount, 0.1f, 0.9f);
		Assert.False (Shown ("MainMenu"));
		Host.Run (0.1f);
		Assert.True (Shown ("MainMenu"));
		Assert.Null (Find ("loading"));
	}

	[Fact]
	public void J2_MenuButtonsShowAndHideTheirScreensWithTheFade ()
	{
		ToMenu ();
		// Each row holds the button to tap, the screen it must show and the screen it must hide;
		// help and Exit have null there, so nothing is checked as hidden for them.
		string[][] steps = {
			new[] { "play", "LevelsMenu", "MainMenu" }, new[] { "backtoMenu", "MainMenu", "LevelsMenu" },
			new[] { "stats", "statsScreen", "MainMenu" }, new[] { "backtoMenufromStats", "MainMenu", "statsScreen" },
			new[] { "help", "helpScreen", null }, new[] { "backtoMenufromHelp", "MainMenu", "helpScreen" },
			new[] { "playGames", "playGameScreen", "MainMenu" }, new[] { "backtoMenufromPlayGames", "MainMenu", "playGameScreen" },
			new[] { "Exit", "ExitScreen", null }, new[] { "noExit", "MainMenu", "ExitScreen" },
		};
		foreach (string[] step in steps) {
			Tap (step[0]);
			Assert.True (Shown (step[1]), step[0]);
			Assert.True (step[2] == null || !Shown (step[2]), step[0]);
			Assert.True (Shown ("TransitionMask"), step[0]);
			// Every change plays the same fade: 0.4 s in, the mask's alpha is between 0.1 and 0.9,
			// and after 0.8 s the mask is hidden with its alpha back at 1.
			Host.Run (0.4f);
			Assert.InRange (Find ("TransitionMask").GetComponent<UISprite> ().alpha, 0.1f, 0.9f);
			Host.Run (0.4f);
			Assert.False (Shown ("TransitionMask"), step[0]);
			Assert.Equal (1f, Find ("TransitionMask").GetComponent<UISprite> ().alpha);
		}
	}

	[Fact]
	public void J3_RateOpensTheStoreHomeReloadsTheMenuAndYesExitQuits ()
	{
		ToMenu ();
		Tap ("rate");
		Assert.Contains ("[open] market://details?id=", Printed ());
		Play (1);
		// Kept to show that Home reloads the scene: afterwards the UI Root found is a new object,
		// and the time scale that pause set to 0 is 1 again.
		GameObject root = Find ("UI Root");
		Tap ("pause");
		Tap ("Home");
		Assert.Equal (1f, Time.timeScale);
		Assert.NotSame (root, Find ("UI Root"));
		Assert.True (Shown ("MainMenu"));
		Assert.False (Shown ("Game"));
		Tap ("Exit");
		Tap ("yesExit");
		Assert.True (Host.quit);
	}

	[Fact]
	public void J4_PauseHoldsTheRoundsTimerAndResumeRunsIt ()
	{
		ToMenu ();
		Play (1);
		Host.Run (1f);
		Tap ("pause");
		Assert.True (Shown ("pauseScreen"));
		// Read after pausing: five seconds at time scale 0 must leave it unchanged, and half a
		// second after resume it must have dropped below it.
		float fill = Fill ("Level1/timer");
		Host.Run (5f);
		Assert.Equal (0f, Time.timeScale);
		Assert.Equal (fill, Fill ("Level1/timer"));
		Assert.True (Shown ("Game"));
		Tap ("resume");
		Host.Run (0.5f);
		Assert.False (Shown ("pauseScreen"));
		Assert.True (Fill ("Level1/timer") < fill);
	}

	[Fact]
	public void J5_SoundOffMutesEveryClipIsStoredAndShownAfterHome ()
	{
		ToMenu ();
		Tap ("soundOn");
		Assert.Equal ("off", PlayerPrefs.GetString ("sound"));
		Assert.True (Shown ("soundOff") && !Shown ("soundOn"));
		Play (1);
		// Clears the output so far, so only the lost round's lines are searched for sound.
		Printed ();
		Lose (1, 1);
		Assert.DoesNotContain ("[sound]", Printed ());
		Tap ("Home");
		Assert.True (Shown ("soundOff") && !Shown ("soundOn"));
		// A new start with the stored "off" is muted as well.
		Scenes.Start ();
		ToMenu ();
		Play (1);
		Score (1, 1);
		Assert.DoesNotContain ("[sound]", Printed ());
		Tap ("pause");
		Tap ("Home");
		// Tapping the off button stores "on", and the next right tap prints its clip.
		Tap ("soundOff");
		Assert.Equal ("on", PlayerPrefs.GetString ("sound"));
		Play (1);
		Score (1, 1);
		Assert.Contains ("[sound] correctClick", Printed ());
	}

	[Fact]
	public void J6_ALockedLevelTakesNoTapAndAnOpenOneStartsTheGame ()
	{
		ToMenu ();
		Tap ("play");
		// Session.Tap is called directly because Tap asserts that something takes the tap; here
		// the locked level must refuse it and store no fromLevel.
		Assert.False (Session.Tap ("Level2"));
		Assert.Equal ("", PlayerPrefs.GetString ("fromLevel"));
		Assert.True (Shown ("LevelsMenu"));
		PlayerPrefs.SetInt ("levelUnLocked2", 1);
		Tap ("backtoMenu");
		Tap ("play");
		Assert.False (Shown ("levelLocked2"));
		Assert.True (Shown ("levelLocked3"));
		Tap ("Level2");
		Assert.Equal ("Level2", PlayerPrefs.GetString ("fromLevel"));
		Assert.True (Shown ("Game/Level2"));
	}

	[Theory]
	[InlineData (1, 3)]
	[InlineData (2, 4)]
	[InlineData (3, 5)]
	[InlineData (4, 6)]
	public void J7_ARoundScoresTheWordOfTheCentreColourAndEndsOnAWrongWordOrAnEmptyTimer (int level, int blocks)
	{
		ToMenu ();
		Play (level);
		GameObject board = Find ("Level" + level + "/board");
		// An unrotated quaternion has w equal to 1, so any other w shows that the board has spun.
		Assert.NotEqual (1f, board.transform.rotation.w);
		Assert.False (Shown ("Level" + level + "/board/start"));
		// All blocks but the start label, turned into words through the table; level N has N + 2
		// distinct colours, and the board's words are that same set.
		var colours = board.transform.Cast<Transform> ().Where (t => t.name != "start")
			.Select (t => words[Session.Hex (t.GetComponent<UISprite> ().color)]).ToList ();
		Assert.Equal (blocks, colours.Distinct ().Count ());
		Assert.Equal (colours.OrderBy (c => c), Words (level).OrderBy (w => w));
		Assert.Contains (Right (level), colours);
		Host.Run (1f);
		// One right tap after a second of play scores 1, and 0.15 s later the timer still reads
		// above 0.9.
		Tap (Right (level));
		Host.Run (0.15f);
		Assert.Equal ("1", Text ("Level" + level + "/score"));
		Assert.True (Fill ("Level" + level + "/timer") > 0.9f);
		// Two more right taps bring the score to 3 before the wrong tap, so Score and Best both
		// read 3.
		Lose (level, 2);
		Assert.False (Shown ("Game"));
		Assert.Equal (3, PlayerPrefs.GetInt ("Score"));
		Assert.Equal (3, PlayerPrefs.GetInt ("Best"));
		// Without any taps, the timer alone ends the next game within 3.5 s, storing a Score of 0
		// while Best stays at 3.
		Tap ("Retry");
		Start ();
		Host.Run (3.5f);
		Assert.True (Shown ("GameOver"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Score"));
		Assert.Equal (3, PlayerPrefs.GetInt ("Best"));
	}

	[Theory]
	[InlineData (1, true)]
	[InlineData (2, false)]
	[InlineData (3, false)]
	[InlineData (4, false)]
	public void J8_TenTapsFillTheHeartWhichForgivesOneWrongTapInLevel1Only (int level, bool forgives)
	{
		ToMenu ();
		Play (level);
		// Each right tap adds 0.1 to the heart: nine taps give 0.9 and the tenth fills it; half a
		// second later it has drained, but not to half.
		Score (level, 9);
		Assert.Equal (0.9f, Fill ("Level" + level + "/heart"), 3);
		Score (level, 1);
		Assert.Equal (1f, Fill ("Level" + level + "/heart"));
		Host.Run (0.5f);
		Assert.InRange (Fill ("Level" + level + "/heart"), 0.5f, 0.95f);
		// Only level 1 survives this wrong tap; in every other level the game ends at once.
		Tap (Wrong (level));
		Assert.Equal (forgives, Shown ("Game"));
		if (forgives) {
			// The forgiven tap ends the protection: the meter starts again from empty.
			Score (level, 1);
			Assert.Equal (0.1f, Fill ("Level" + level + "/heart"), 3);
			Tap (Wrong (level));
			Assert.True (Shown ("GameOver"));
		}
		// The next game starts with the heart off, so it fills again.
		Tap ("Retry");
		Start ();
		Score (level, 10);
		Assert.Equal (1f, Fill ("Level" + level + "/heart"));
	}

	[Theory]
	[InlineData (1)]
	[InlineData (2)]
	[InlineData (3)]
	public void J9_The51stCorrectTapUnlocksTheNextLevelOnce (int level)
	{
		// Play unlocks only the level it opens, so the next level's flag starts at 0 and stays 0
		// through 50 right taps.
		string flag = "levelUnLocked" + (level + 1);
		ToMenu ();
		Play (level);
		Score (level, 50);
		Assert.Equal (0, PlayerPrefs.GetInt (flag));
		Printed ();
		Score (level, 1);
		Assert.Equal (1, PlayerPrefs.GetInt (flag));
		string printed = Printed ();
		Assert.Contains ("[sound] levelUnlockSound", printed);
		Assert.Contains ("LEVEL" + (level + 1) + "_UNLOCKED", printed);
		Score (level, 1);
		Assert.DoesNotContain ("UNLOCKED", Printed ());
	}

	[Fact]
	public void J10_TheGameScreenShowsTheChosenLevelCountsGamesAndSwapsTheBanners ()
	{
		ToMenu ();
		// Opening a level counts one game, reports that count to the third leaderboard, hides the
		// bottom banner and loads the top one.
		PlayerPrefs.SetInt ("levelUnLocked3", 1);
		Tap ("play");
		Printed ();
		Tap ("Level3");
		Assert.True (Shown ("Game/Level3"));
		Assert.False (Shown ("Game/Level1") || Shown ("Game/Level2") || Shown ("Game/Level4"));
		Assert.Equal (1, PlayerPrefs.GetInt ("totalGames"));
		string printed = Printed ();
		Assert.Contains ("[play games] score 1 to YOUR_LEADERBOARD_ID_3", printed);
		Assert.Contains ("banner 320x50 Bottom hidden", printed);
		Assert.Contains ("banner 320x50 Top loaded", printed);
		Start ();
		Lose (3, 0);
		Assert.False (Find ("Game/Level3").activeSelf);
		printed = Printed ();
		Assert.Contains ("banner 320x50 Bottom shown", printed);
		Assert.Contains ("banner 320x50 Top destroyed", printed);
	}

	[Fact]
	public void J11_GameOverShowsTheScoresTheRecordOnceAndReportsThem ()
	{
		ToMenu ();
		Play (1);
		Lose (1, 2);
		// A first game of 2 sets the record: both labels read 2, the high-score mark and its sound
		// appear, and the best goes to the first leaderboard.
		Assert.Equal ("Score: 2", Text ("GameOver/last"));
		Assert.Equal ("Best: 2", Text ("GameOver/best"));
		Assert.True (Shown ("GameOver/HighScore"));
		string printed = Printed ();
		Assert.Contains ("[sound] highScoreSound", printed);
		Assert.Contains ("score 2 to YOUR_LEADERBOARD_ID_1", printed);
		Assert.Equal (1, GameOver.GameOverCount);
		Tap ("Retry");
		Assert.True (Shown ("Game/Level1") && !Shown ("GameOver/HighScore"));
		Assert.Equal ("Start", Text ("Level1/board/start"));
		Start ();
		// A game of 1 leaves Best at 2 with no mark or sound, and the running total, 2 + 1 = 3,
		// goes to the second leaderboard.
		Lose (1, 1);
		Assert.Equal ("Score: 1", Text ("GameOver/last"));
		Assert.Equal ("Best: 2", Text ("GameOver/best"));
		Assert.False (Shown ("GameOver/HighScore"));
		printed = Printed ();
		Assert.DoesNotContain ("highScoreSound", printed);
		Assert.Contains ("score 3 to YOUR_LEADERBOARD_ID_2", printed);
		Assert.Equal (3, PlayerPrefs.GetInt ("TotalScore"));
		Tap ("Retry");
		Start ();
		// 150 points in one game earn the first achievement but not the second; 200 points earn
		// the second.
		Lose (1, 150);
		printed = Printed ();
		Assert.Contains ("progress 100 to YOUR_ACHIEVEMENT_ID_1", printed);
		Assert.DoesNotContain ("YOUR_ACHIEVEMENT_ID_2", printed);
		Tap ("Retry");
		Start ();
		Lose (1, 200);
		Assert.Contains ("progress 100 to YOUR_ACHIEVEMENT_ID_2", Printed ());
		Assert.Equal (4, GameOver.GameOverCount);
	}

	[Fact]
	public void J12_StatsShowTheFiguresAndAnAverageOfZeroBeforeAnyGame ()
	{
		ToMenu ();
		Tap ("stats");
		Assert.Equal ("Average : 0", Text ("statsScreen/average"));
		Tap ("backtoMenufromStats");
		Play (1);
		Lose (1, 3);
		Tap ("Retry");
		Start ();
		Lose (1, 2);
		Tap ("Home");
		Tap ("stats");
		Assert.Equal ("Last Score : 2", Text ("statsScreen/last"));
		Assert.Equal ("Best Score : 3", Text ("statsScreen/best"));
		Assert.Equal ("Total Games : 2", Text ("statsScreen/totalGames"));
		Assert.Equal ("Total Score : 5", Text ("statsScreen/totalScore"));
		// Games of 3 and 2 make a total of 5 over 2 games; the average reads 2, not 2.5.
		Assert.Equal ("Average : 2", Text ("statsScreen/average"));
	}

	[Fact]
	public void J13_BannersShowAndAnInterstitialFollowsEveryFifthGameOver ()
	{
		ToMenu ();
		string printed = Printed ();
		Assert.Contains ("banner 320x50 Top loaded", printed);
		Assert.Contains ("banner 320x50 Bottom loaded", printed);
		Assert.Contains ("interstitial loaded", printed);
		Play (1);
		// The second interstitial comes in the same menu, the third after Home reloads it.
		for (int round = 1; round <= 3; round++) {
			for (int i = 0; i < 4; i++) {
				Lose (1, 0);
				Tap ("Retry");
				Start ();
			}
			Assert.DoesNotContain ("interstitial shown", Printed ());
			Lose (1, 0);
			Assert.Contains ("interstitial shown", Printed ());
			// The fifth game over shows the interstitial and sets the game-over count back to 0,
			// so each round needs five more.
			Assert.Equal (0, GameOver.GameOverCount);
			if (round == 2) {
				Tap ("Home");
				Assert.Contains ("banner 320x50 Bottom loaded", Printed ());
				Play (1);
			} else {
				Tap ("Retry");
				Start ();
			}
		}
	}

	[Fact]
	public void J13_WithNoAdsTheBannersAreDestroyedAndNoneAreAsked ()
	{
		// The flag is set before the menu loads, so the top banner is destroyed, and nothing is
		// printed for the bottom banner or an interstitial.
		PlayerPrefs.SetString ("NoAds", "true");
		ToMenu ();
		string printed = Printed ();
		Assert.Contains ("banner 320x50 Top destroyed", printed);
		Assert.DoesNotContain ("Bottom", printed);
		Assert.DoesNotContain ("interstitial", printed);
	}

	[Fact]
	public void J14_NoAdsIsBoughtOnlyWhenTheBillingAnswersPaid ()
	{
		ToMenu ();
		Printed ();
		Tap ("noAds");
		Assert.Contains ("unpaid", Printed ());
		Assert.Equal ("", PlayerPrefs.GetString ("NoAds"));
		Assert.True (Shown ("noAds"));
		GoogleIAB.testAnswersPaid = true;
		Tap ("noAds");
		Assert.Equal ("true", PlayerPrefs.GetString ("NoAds"));
		Assert.False (Shown ("noAds"));
		string printed = Printed ();
		// A paid answer destroys the bottom banner and the interstitial at once, and a later game
		// prints no ads line.
		Assert.Contains ("banner 320x50 Bottom destroyed", printed);
		Assert.Contains ("interstitial destroyed", printed);
		Play (1);
		Assert.DoesNotContain ("[ads]", Printed ());
	}

	[Fact]
	public void J15_ShareSendsTheCapturedScreenThroughTheShareIntent ()
	{
		// A new folder under the temp path, deleted at the end, so the file found belongs to this
		// run.
		Application.persistentDataPath = Path.Combine (Path.GetTempPath (), Path.GetRandomFileName ());
		ToMenu ();
		Play (1);
		Lose (1, 0);
		Printed ();
		Tap ("Share");
		// The capture is written a frame after it is asked for; the intent waits for it.
		Assert.DoesNotContain ("startActivity", Printed ());
		Host.Frame ();
		Match sent = Regex.Match (Printed (), @"\[android\] com\.unity3d\.player\.UnityPlayer\.currentActivity\.startActivity\("
			+ @"android\.content\.Intent\.setAction\(android\.content\.Intent\.ACTION_SEND\)\.putExtra\(android\.content\.Intent\.EXTRA_STREAM, "
			+ @"android\.net\.Uri\.parse\(file://(.*_scoreDots\.png)\)\)\.setType\(image/png\)\)");
		Assert.True (sent.Success);
		Assert.Equal (Application.persistentDataPath, Path.GetDirectoryName (sent.Groups[1].Value));
		Assert.True (File.Exists (sent.Groups[1].Value));
		Directory.Delete (Application.persistentDataPath, true);
	}

	[Fact]
	public void J16_PlayGamesSignsInAndShowsWhatTheGameReported ()
	{
		ToMenu ();
		Assert.IsType<PlayGamesPlatform> (Social.Active);
		Assert.Contains ("[play games] signed in", Printed ());
		Play (1);
		Lose (1, 10);
		Tap ("Retry");
		Start ();
		Lose (1, 1);
		Tap ("Home");
		Tap ("playGames");
		Printed ();
		Tap ("leaderboards");
		string printed = Printed ();
		// Already signed in, the leaderboards open without a new sign-in and list best 10, total
		// 10 + 1 = 11 and 2 games.
		Assert.DoesNotContain ("signed in", printed);
		Assert.Contains ("leaderboard YOUR_LEADERBOARD_ID_1: 10", printed);
		Assert.Contains ("leaderboard YOUR_LEADERBOARD_ID_2: 11", printed);
		Assert.Contains ("leaderboard YOUR_LEADERBOARD_ID_3: 2", printed);
		// With the flag cleared, achievements sign in first, so the achievement line comes right
		// after "signed in", and the flag is set again.
		Find ("UI Root").GetComponent<Menu> ().playLoggedIn = false;
		Tap ("achievments");
		Assert.Matches ("signed in\n.*achievement ACHIEVEMENT_ID_HEART_POWER: 100", Printed ());
		Assert.True (Find ("UI Root").GetComponent<Menu> ().playLoggedIn);
	}

	[Fact]
	public void J17_TheViewportCameraFollowsItsCornersWhileLevel1Shows ()
	{
		ToMenu ();
		Camera camera = Find ("viewportCamera").GetComponent<Camera> ();
		Play (1);
		Assert.True (camera.enabled);
		Assert.Equal (new Rect (40f / 720, 0.25f, 640f / 720, 0.5f), camera.rect);
		Assert.Equal (0.5f, camera.orthographicSize);
		// Both rects keep their right edge at 680/720 (40 + 640, then 200 + 480) and their bottom
		// at 0.25, and the size follows the rect's height: 0.5, then 0.625.
		Find ("Level1/topLeft").transform.position = new Vector3 (-0.25f, 0.75f, 0);
		Host.Frame ();
		Assert.Equal (new Rect (200f / 720, 0.25f, 480f / 720, 0.625f), camera.rect);
		Assert.Equal (0.625f, camera.orthographicSize);
		Lose (1, 0);
		Assert.False (camera.enabled);
	}

	[Fact]
	public void TheTimerEmptiesSoonerAsTheScorePasses25And50 ()
	{
		ToMenu ();
		// At 1/60 s a frame the waits of 25 and 50 points both end on the next frame; a faster
		// device tells them apart.
		Host.step = 1f / 240;
		Play (1);
		// Counts the frames until game over in games started with 0, 25 and 50 points; each count
		// must be strictly smaller than the one before.
		int[] frames = new int[3];
		for (int i = 0; i < 3; i++) {
			Score (1, i * 25);
			while (!Shown ("GameOver")) {
				Host.Frame ();
				frames[i]++;
			}
			Tap ("Retry");
			Start ();
		}
		Assert.True (frames[0] > frames[1] && frames[1] > frames[2], string.Join (", ", frames));
	}
}
