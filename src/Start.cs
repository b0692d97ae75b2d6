using UnityEngine;
using ItsSyvato.LoadingScene.Controller;

public class Start : MonoBehaviour {
    void Awake () {
        // Switches off all Debug logging for the rest of the run.
        Debug.logger.logEnabled = false;

        // A missing key or NO sends to the tutorial; YES to the main menu; any other value loads
        // nothing.
        if (!PlayerPrefs.HasKey(TutorialManager.PLAYED_TUTORIAL_PREF)
            || PlayerPrefs.GetInt(TutorialManager.PLAYED_TUTORIAL_PREF) == TutorialManager.NO) {
            SceneController.LoadLevelSplash("Tutorial");
        }
        else if (PlayerPrefs.GetInt(TutorialManager.PLAYED_TUTORIAL_PREF) == TutorialManager.YES) {
            SceneController.LoadLevelSplash("Main Menu");
        }
    }
}
