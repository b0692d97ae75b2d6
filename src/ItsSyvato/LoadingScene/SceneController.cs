using UnityEngine;
using UnityEngine.SceneManagement;

namespace ItsSyvato.LoadingScene.Controller {
    /// <summary>
    /// Loads scenes, either directly or through the splash scene, which then loads the requested one.
    /// </summary>
    public class SceneController : MonoBehaviour {
        /// <summary>
        /// The scene the splash hands over to.
        /// </summary>
        public static string RequestedScene;

        private string sceneToLoad;

        public static void LoadLevelSplash(string scene) {
            RequestedScene = scene;
            SceneManager.LoadScene(Constants.Constants.SPLASH_SCENE);
        }

        public static void LoadLevel(string scene, float delay) {
            if (delay <= 0f) {
                SceneManager.LoadScene(scene);
                return;
            }
            SceneController controller = new GameObject("SceneController").AddComponent<SceneController>();
            controller.sceneToLoad = scene;
            controller.Invoke("load", delay);
        }

        private void load() {
            SceneManager.LoadScene(sceneToLoad);
        }
    }
}
