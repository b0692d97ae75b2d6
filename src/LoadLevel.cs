/*
 * Restores normal time, then either reloads the active scene when SceneToLoad holds the RELOAD
 * sentinel, or hands the scene name to SceneController.LoadLevel.
 */
using ItsSyvato.LoadingScene.Controller;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadLevel : MonoBehaviour {
    public const string RELOAD_SCENE = "RELOAD";

    public string SceneToLoad = RELOAD_SCENE;

    public void Load(){
        // Resets the scale that pause and game-over actions set to zero, so the next scene does
        // not start frozen.
        if (Time.timeScale != 1f) Time.timeScale = 1f;
        if (SceneToLoad.Equals(RELOAD_SCENE)) {
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        } else {
            SceneController.LoadLevel(SceneToLoad, 0f);
        }
    }
}
