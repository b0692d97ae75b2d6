/*
 * Waits SPLASH_SCENE_WAIT_TIME seconds after Start, then creates a LoadingSceneController.
 * Whatever loading follows is left to that object; this component calls nothing else on it.
 */
using ItsSyvato.LoadingScene.Constants;
using ItsSyvato.LoadingScene.Controller;
using UnityEngine;

public class LoadRequestedSceneSplash : MonoBehaviour{
    private LoadingSceneController loadingSC;

    private void Start(){
        Invoke("LoadRequestedScene", Constants.SPLASH_SCENE_WAIT_TIME);
    }

    private void LoadRequestedScene(){
        loadingSC = new LoadingSceneController();
    }
}
