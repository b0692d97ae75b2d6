using UnityEngine;
using ItsSyvato.LoadingScene.Controller;

public class Start : MonoBehaviour {
    void Awake () {
        // Switches off all Debug logging for the rest of the run.
        Debug.logger.logEnabled = false;

        // A missing key or 0 sends to the tutorial; 1 to the main menu; any other value loads
        // nothing.
        if (!PlayerPrefs.HasKey("play_tutorial") || PlayerPrefs.GetInt("play_tutorial") == 0) {
            SceneController.LoadLevelSplash("Tutorial");
        }
        else if (PlayerPrefs.GetInt("play_tutorial") == 1) {
            SceneController.LoadLevelSplash("Main Menu");
        }
    }
}
