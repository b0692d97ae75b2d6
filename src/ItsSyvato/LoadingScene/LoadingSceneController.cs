using UnityEngine.SceneManagement;

namespace ItsSyvato.LoadingScene.Controller {
    /// <summary>
    /// Created by the splash once it has waited: loads the scene that LoadLevelSplash requested.
    /// </summary>
    public class LoadingSceneController {
        public LoadingSceneController() {
            SceneManager.LoadScene(SceneController.RequestedScene);
        }
    }
}
