using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test builds the game as the host example does, from a fresh splash with empty PlayerPrefs,
/// then taps and waits as a player would. What the stand-ins print is read from the console.
/// </summary>
public partial class GameTests : IDisposable
{
	private static readonly Dictionary<string, string> words = new Dictionary<string, string> {
		{ "#ff1a1a", "red" }, { "#1aa3ff", "blue" }, { "#1aff1a", "green" }, { "#ffff1a", "yellow" },
		{ "#ff4dd2", "pink" }, { "#ffa31a", "orange" }, { "#800040", "purple" }, { "#000000", "black" }
	};
	private StringWriter output = new StringWriter ();
	private TextWriter console = Console.Out;

	public GameTests ()
	{
		PlayerPrefs.DeleteAll ();
		BannerAds.bannerView = null;
		BannerMenu.bannerView = null;
		GameOver.GameOverCount = 0;
		Console.SetOut (output);
		Scenes.Start ();
	}

	public void Dispose ()
	{
		Console.SetOut (console);
		GoogleIAB.testAnswersPaid = false;
	}

	private string Printed ()
	{
		string text = output.ToString ();
		output.GetStringBuilder ().Clear ();
		return text;
	}

	private static IEnumerable<GameObject> All (IEnumerable<GameObject> objects)
	{
		foreach (GameObject go in objects) {
			yield return go;
			foreach (GameObject child in All (go.transform.Cast<Transform> ().Select (t => t.gameObject))) {
				yield return child;
			}
		}
	}

	/// <summary>
	/// The object at the end of a path of names such as "Level1/board", shown or not.
	/// </summary>
	private static GameObject Find (string path)
	{
		string[] names = path.Split ('/');
		foreach (GameObject go in All (Host.roots.ToArray ())) {
			Transform t = go.transform;
			int i = names.Length - 1;
			for (; i >= 0 && t != null && t.name == names[i]; i--) {
				t = t.parent;
			}
			if (i < 0) {
				return go;
			}
		}
		return null;
	}

	private static bool Shown (string path)
	{
		GameObject go = Find (path);
		return go != null && go.activeInHierarchy;
	}

	private static string Text (string path)
	{
		return Find (path).GetComponent<UILabel> ().text;
	}

	private static float Fill (string path)
	{
		return Find (path).GetComponent<UISprite> ().fillAmount;
	}

	private static void Tap (string what)
	{
		Assert.True (Session.Tap (what), "nothing takes " + what);
	}

	private static void ToMenu ()
	{
		Host.Run (3.2f);
	}

	/// <summary>
	/// From the main menu: opens the level (unlocked first) and taps start; the board has spun.
	/// </summary>
	private static void Play (int level)
	{
		PlayerPrefs.SetInt ("levelUnLocked" + level, 1);
		Tap ("play");
		Tap ("Level" + level);
		Start ();
	}

	private static void Start ()
	{
		Tap ("start");
		Host.Run (0.6f);
	}

	private static List<string> Words (int level)
	{
		return All (new[] { Find ("Level" + level + "/board") }).Where (go => go.name == "word")
			.Select (go => go.GetComponent<UILabel> ().text).ToList ();
	}

	/// <summary>
	/// The word that names the centre colour.
	/// </summary>
	private static string Right (int level)
	{
		return words[Session.Hex (Find ("Level" + level + "/board").GetComponent<UISprite> ().color)];
	}

	private static string Wrong (int level)
	{
		return Words (level).First (word => word != Right (level));
	}

	private static void Score (int level, int taps)
	{
		for (int i = 0; i < taps; i++) {
			Tap (Right (level));
		}
	}

	/// <summary>
	/// Scores, then taps a wrong word, twice where Level1's heart forgives the first: the game is
	/// over.
	/// </summary>
	private static void Lose (int level, int score)
	{
		Score (level, score);
		for (int i = 0; i < 2 && !Shown ("GameOver"); i++) {
			Tap (Wrong (level));
		}
		Assert.True (Shown ("GameOver"));
	}
}
