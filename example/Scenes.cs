// The host's part: builds the game's two scenes in code from the game's own classes, as the engine
// loads them: each object built inactive, its public fields set, then activated.
using System;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Sets the screen, gives the engine scenes 0 and 1, and loads scene 0, the splash.
	/// </summary>
	public static void Start ()
	{
		Screen.width = 720;
		Screen.height = 1280;
		Host.Start (BuildSplash, BuildMenu);
	}

	/// <summary>
	/// Scene 0: the loading bar, with the splash and the top banner on it.
	/// </summary>
	public static void BuildSplash ()
	{
		GameObject loading = new GameObject ("loading");
		loading.SetActive (false);
		loading.AddComponent<UISprite> ();
		loading.AddComponent<Splash> ();
		loading.AddComponent<BannerAds> ();
		loading.SetActive (true);
	}

	/// <summary>
	/// Scene 1: the menus, the game with its four levels, and the screens around them.
	/// </summary>
	public static void BuildMenu ()
	{
		GameObject root = new GameObject ("UI Root");
		root.SetActive (false);
		Menu menu = root.AddComponent<Menu> ();
		root.AddComponent<BannerMenu> ();
		EventDelegate.Callback button = menu.Button;
		Child (root, "Camera").AddComponent<Camera> ().orthographicSize = 1f;

		menu.MainMenu = Child (root, "MainMenu");
		foreach (string name in new[] { "play", "stats", "help", "playGames", "Exit", "rate" }) {
			Button (menu.MainMenu, name, button);
		}
		menu.NoAdsButton = Button (menu.MainMenu, "noAds", button);
		menu.soundOn = Button (menu.MainMenu, "soundOn", menu.TogleSound);
		menu.soundOff = Button (menu.MainMenu, "soundOff", menu.TogleSound, false);

		menu.LevelsMenu = Child (root, "LevelsMenu", false);
		LevelMenu levelMenu = menu.LevelsMenu.AddComponent<LevelMenu> ();
		Button (menu.LevelsMenu, "Level1", button);
		// Each lock lies over its level's button and takes its taps while it shows.
		levelMenu.levelLocked2 = Sprite (Button (menu.LevelsMenu, "Level2", button), "levelLocked2");
		levelMenu.levelLocked3 = Sprite (Button (menu.LevelsMenu, "Level3", button), "levelLocked3");
		levelMenu.levelLocked4 = Sprite (Button (menu.LevelsMenu, "Level4", button), "levelLocked4");
		Button (menu.LevelsMenu, "backtoMenu", button);

		menu.Game = Child (root, "Game", false);
		GameScript game = menu.Game.AddComponent<GameScript> ();
		Button (menu.Game, "pause", button);

		menu.pauseScreen = Child (root, "pauseScreen", false);
		Button (menu.pauseScreen, "resume", button);
		Button (menu.pauseScreen, "Home", button);

		menu.GameOver = Child (root, "GameOver", false);
		GameOver gameOver = menu.GameOver.AddComponent<GameOver> ();
		gameOver.last = Label (menu.GameOver, "last");
		gameOver.best = Label (menu.GameOver, "best");
		gameOver.HighScore = Child (menu.GameOver, "HighScore", false);
		gameOver.highScoreSound = new AudioClip ("highScoreSound");
		foreach (string name in new[] { "Retry", "Home", "Share" }) {
			Button (menu.GameOver, name, button);
		}

		menu.statsScreen = Child (root, "statsScreen", false);
		Stats stats = menu.statsScreen.AddComponent<Stats> ();
		stats.lastL = Label (menu.statsScreen, "last");
		stats.bestL = Label (menu.statsScreen, "best");
		stats.totalL = Label (menu.statsScreen, "totalGames");
		stats.totalScoreL = Label (menu.statsScreen, "totalScore");
		stats.averageL = Label (menu.statsScreen, "average");
		Button (menu.statsScreen, "backtoMenufromStats", button);

		menu.helpScreen = Child (root, "helpScreen", false);
		Button (menu.helpScreen, "backtoMenufromHelp", button);
		menu.playGameScreen = Child (root, "playGameScreen", false);
		foreach (string name in new[] { "leaderboards", "achievments", "backtoMenufromPlayGames" }) {
			Button (menu.playGameScreen, name, button);
		}
		menu.ExitScreen = Child (root, "ExitScreen", false);
		Button (menu.ExitScreen, "yesExit", button);
		Button (menu.ExitScreen, "noExit", button);

		menu.TransitionMask = Child (root, "TransitionMask", false);
		menu.TransitionMask.AddComponent<UISprite> ().color = new Color (0, 0, 0, 1);

		game.Level1 = Level (menu, typeof(Level1), 3);
		game.Level2 = Level (menu, typeof(Level2), 4);
		game.Level3 = Level (menu, typeof(Level3), 5);
		game.Level4 = Level (menu, typeof(Level4), 6);

		// The viewport's corners lie in Level1, so it shows while level 1 does.
		GameObject viewport = Child (root, "viewportCamera");
		viewport.AddComponent<Camera> ();
		UIViewport uiViewport = viewport.AddComponent<UIViewport> ();
		uiViewport.topLeft = Child (game.Level1, "topLeft").transform;
		uiViewport.topLeft.position = new Vector3 (-0.5f, 0.5f, 0);
		uiViewport.bottomRight = Child (game.Level1, "bottomRight").transform;
		uiViewport.bottomRight.position = new Vector3 (0.5f, -0.5f, 0);

		root.SetActive (true);
	}

	/// <summary>
	/// A level: its script, the board holding the start button and the blocks, each block holding
	/// one word, then the score, the timer and the heart.
	/// </summary>
	private static GameObject Level (Menu menu, Type type, int blocks)
	{
		GameObject level = Child (menu.Game, type.Name, false);
		dynamic script = level.AddComponent (type);
		GameObject board = Sprite (level, "board");
		script.Level = board;
		GameObject start = Button (board, "start", Call (script, "start"));
		start.AddComponent<UILabel> ();
		script.startLabelObj = start;
		for (int i = 1; i <= blocks; i++) {
			Button (Sprite (board, "block" + i), "word", Call (script, "BlockClick")).AddComponent<UILabel> ();
		}
		script.scorerObj = Label (level, "score");
		script.timer = Sprite (level, "timer");
		script.heartBack = Sprite (level, "heart");
		script.GameOver = menu.GameOver;
		script.Game = menu.Game;
		script.TransitionMask = menu.TransitionMask;
		script.correctClick = new AudioClip ("correctClick");
		script.gameOver = new AudioClip ("gameOver");
		script.levelUnlockSound = new AudioClip ("levelUnlockSound");
		return level;
	}

	private static EventDelegate.Callback Call (object target, string method)
	{
		return (EventDelegate.Callback)Delegate.CreateDelegate (typeof(EventDelegate.Callback), target, method);
	}

	private static GameObject Child (GameObject parent, string name, bool active = true)
	{
		GameObject child = new GameObject (name);
		child.SetActive (active);
		child.transform.parent = parent.transform;
		return child;
	}

	private static GameObject Button (GameObject parent, string name, EventDelegate.Callback onClick, bool active = true)
	{
		GameObject go = Child (parent, name, active);
		EventDelegate.Add (go.AddComponent<UIButton> ().onClick, onClick);
		return go;
	}

	private static GameObject Label (GameObject parent, string name)
	{
		GameObject go = Child (parent, name);
		go.AddComponent<UILabel> ();
		return go;
	}

	private static GameObject Sprite (GameObject parent, string name)
	{
		GameObject go = Child (parent, name);
		go.AddComponent<UISprite> ();
		return go;
	}
}
