/*
 * Each time the level menu is enabled, hides the lock overlay of levels 2 to 4 whose PlayerPrefs
 * unlock flag is 1.
 */
using UnityEngine;

public class LevelMenu : MonoBehaviour {

	public GameObject levelLocked2;
	public GameObject levelLocked3;
	public GameObject levelLocked4;

	private int levelUnLocked2;
	private int levelUnLocked3;
	private int levelUnLocked4;

	
	void OnEnable () {

		// Flags other than 1 leave a lock as it is, and nothing here shows a lock again.
		levelUnLocked2 = PlayerPrefs.GetInt("levelUnLocked2");
		
		if (levelUnLocked2 == 1) {
			levelLocked2.SetActive (false);
		}

		levelUnLocked3 = PlayerPrefs.GetInt("levelUnLocked3");
		
		if (levelUnLocked3 == 1) {
			levelLocked3.SetActive (false);
		}

		levelUnLocked4 = PlayerPrefs.GetInt("levelUnLocked4");
		
		if (levelUnLocked4 == 1) {
			levelLocked4.SetActive (false);
		}
	}

	void Start () {
	
	}
	
	void Update () {
	
	}
}
