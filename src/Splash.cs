using UnityEngine;
using System.Collections;

public class Splash : MonoBehaviour {
	/// <summary>
	/// The object's sprite component.
	/// </summary>
	private UISprite L_Bar;
	/// <summary>
	/// The next level to load.
	/// </summary>
	private AsyncOperation async;
	/// <summary>
	/// The loading progress.
	/// </summary>
	private float loadProgress;

	void Start () {
		L_Bar = GetComponent<UISprite> ();
		L_Bar.fillAmount = 0.0f;
		StartCoroutine (Loading (1));
	}

	void Update () {
	}


	IEnumerator Loading (int levelToLoad) {
		// Holds the splash for 3 s before loading begins.
		yield return new WaitForSeconds(3.0f);
		// Scene 1 is the one Home also reloads. Progress fills the bar from 0 toward 1.
		async = Application.LoadLevelAsync (levelToLoad);

		while (!async.isDone) {
			loadProgress = async.progress;
		L_Bar.fillAmount = loadProgress;
			yield return null;
		}



	}
}
