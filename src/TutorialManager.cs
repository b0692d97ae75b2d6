/*
 * Records in PlayerPrefs whether the tutorial has been played, and switches between the tutorial
 * scene and the main menu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TutorialManager : MonoBehaviour {

	public const string PLAYED_TUTORIAL_PREF = "play_tutorial";
	public const int YES = 1;
	public const int NO = 0;

	//Check if tutorial has been played before or not
	public bool alreadyPlayed() {
		return PlayerPrefs.HasKey(PLAYED_TUTORIAL_PREF) && PlayerPrefs.GetInt(PLAYED_TUTORIAL_PREF) == YES;
	}

	public void playTutorial() {
		SceneManager.LoadScene("Tutorial");
	}

	public void endTutorial(bool played = true) {
		PlayerPrefs.SetInt(PLAYED_TUTORIAL_PREF, (played ? YES : NO));
		SceneManager.LoadScene("Main Menu");
	}

	void OnApplicationQuit () {
		// Quitting stores NO, so alreadyPlayed returns false on the next launch.
		PlayerPrefs.SetInt(PLAYED_TUTORIAL_PREF, NO);
	}
}
