// The scenes, built in code as the editor's scene files would hold them.
using UnityEngine;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// Numbers 8, 9 and 10 are the layers the scenes use by number: the tutorial star sits on
        /// layer 10 and is searched with the mask 1 &lt;&lt; 10 = 1024.
        /// </summary>
        public static void Register()
        {
            HostHooks.AddLayer("Invulnerable", 8);
            HostHooks.AddLayer("Ball", 9);
            HostHooks.AddLayer("Tutorial", 10);
            // In 2D physics, objects on layer 8 pass through objects on layer 9 without colliding.
            Physics2D.IgnoreLayerCollision(8, 9);
            // Each key maps a scene name to the method that builds it; "Splash" matches the
            // SPLASH_SCENE constant that SceneController.LoadLevelSplash loads.
            HostHooks.Scenes["Start"] = StartScene;
            HostHooks.Scenes["Splash"] = Splash;
            HostHooks.Scenes["Main Menu"] = MainMenu;
            HostHooks.Scenes["Game"] = Game;
            HostHooks.Scenes["Versus"] = Versus;
            HostHooks.Scenes["Tutorial"] = Tutorial;
        }

        /// <summary>Build index 0: routes the launch.</summary>
        static void StartScene()
        {
            Obj("Start").AddComponent<global::Start>();
        }

        static void Splash()
        {
            MainCamera();
            Transform canvas = Panel("Canvas", null).transform;
            Image logo = Picture("Logo", canvas, "logo", 0, 1);
            Fade fade = logo.gameObject.AddComponent<Fade>();
            fade.texture = logo.gameObject.AddComponent<GUITexture>();
            // The fade takes 1 second, stands still for 1 second and steps every 0.1 seconds.
            fade.duration = 1;
            fade.standStillDuration = 1;
            fade.fadingInterval = 0.1f;
            Picture("Spinner", canvas, "spinner", 0, -2).gameObject.AddComponent<LoadingCircle>();
            // The label gets four strings that differ only in their trailing dots, from zero to
            // three.
            Add<LoadingText>("LoadingLabel", canvas, 0, -3).LoadingTexts = new[] { "Loading", "Loading.", "Loading..", "Loading..." };
            Obj("Splash").AddComponent<LoadRequestedSceneSplash>();
        }
    }
}
