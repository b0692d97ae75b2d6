namespace ItsSyvato.LoadingScene.Constants {
    public class Constants {
        /// <summary>
        /// Seconds the splash stays on screen before the requested scene loads.
        /// </summary>
        public const float SPLASH_SCENE_WAIT_TIME = 3f;

        public const string SPLASH_SCENE = "Splash";
    }
}
