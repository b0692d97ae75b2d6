// The main menu: shop, audio switches, languages, record, the menu video, quit and navigation.
using UnityEngine;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// Each button gets its own LoadLevel on its own object; callers then add that loader's
        /// Load to onClick.
        /// </summary>
        static LoadLevel Loader(GameObject go, string scene)
        {
            LoadLevel load = go.AddComponent<LoadLevel>();
            load.SceneToLoad = scene;
            return load;
        }

        /// <summary>
        /// A toast is an unparented label at y -4 that lasts 1 s, stands still for 2 s and fades in
        /// 0.1 s steps. Callers store the returned label's object as their toast prefab.
        /// </summary>
        static Text Toast(string name, string text)
        {
            Text toast = Label(name, null, text, 0, -4);
            Toast fade = toast.gameObject.AddComponent<Toast>();
            fade.duration = 1;
            fade.standStillDuration = 2;
            fade.fadingInterval = 0.1f;
            HostHooks.MakePrefab(toast.gameObject);
            return toast;
        }

        static void MainMenu()
        {
            Obj("GameControl").AddComponent<GameControl>();
            Obj("AdMobUtilities").AddComponent<AdMobUtilities>();
            MainCamera().gameObject.AddComponent<CameraAdjust>();
            AudioSource music = Source("MenuMusic", "menu_music", true);
            music.gameObject.AddComponent<AudioManager>().WhichAudio = GameAudio.MUSIC;
            MenuAudio menuAudio = Source("MenuAudio").gameObject.AddComponent<MenuAudio>();
            menuAudio.ClickAudio = new AudioClip("click");
            menuAudio.gameObject.AddComponent<FXManager>();

            // Three clouds, each with a body, sit at x -4, 0 and 4 on y 3 under the animated
            // background.
            BackgroundAnimation background = Obj("Background").AddComponent<BackgroundAnimation>();
            background.Speed = 0.5f;
            background.Childs = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                background.Childs[i] = Obj("Cloud" + i, background.transform, -4 + 4 * i, 3);
                background.Childs[i].AddComponent<Rigidbody2D>();
            }

            Transform canvas = Panel("Canvas", null).transform;
            // The Menu panel holds everything that ApplicationQuit hides.
            GameObject menu = Panel("Menu", canvas);
            menu.AddComponent<AddOnStart>();
            menu.AddComponent<OnNotFirstEnableAnimate>();
            Label("Title", menu.transform, "PADS", 0, 4).gameObject.AddComponent<GlowText>();
            Picture("TitleImage", menu.transform, "title", 0, 3).gameObject.AddComponent<GlowImage>();

            // Play, Versus and Tutorial are stacked at y 1, 0 and -1 and load the "Game", "Versus"
            // and "Tutorial" scenes.
            Button play = Button("PlayButton", menu.transform, null, 0, 1);
            play.onClick.AddListener(Loader(play.gameObject, "Game").Load);
            play.gameObject.AddComponent<ScaleUpAndDown>();
            Button versus = Button("VersusButton", menu.transform, null, 0, 0);
            versus.onClick.AddListener(Loader(versus.gameObject, "Versus").Load);
            Button tutorial = Button("TutorialButton", menu.transform, null, 0, -1);
            tutorial.onClick.AddListener(Loader(tutorial.gameObject, "Tutorial").Load);

            // Each audio button plays the click first and then toggles, in listener order. The
            // music button controls the menu music, and the FX button controls the menu audio
            // source.
            AudioButton musicButton = Button("MusicButton", menu.transform, menuAudio.PlayClick, -7, 4).gameObject.AddComponent<AudioButton>();
            musicButton.WhichAudio = GameAudio.MUSIC;
            musicButton.AudioOnSprite = new Sprite("music_on");
            musicButton.AudioOffSprite = new Sprite("music_off");
            musicButton.sources = new[] { music };
            musicButton.GetComponent<Button>().onClick.AddListener(musicButton.Toggle);
            AudioButton fxButton = Button("FxButton", menu.transform, menuAudio.PlayClick, -6, 4).gameObject.AddComponent<AudioButton>();
            fxButton.WhichAudio = GameAudio.FX;
            fxButton.AudioOnSprite = new Sprite("fx_on");
            fxButton.AudioOffSprite = new Sprite("fx_off");
            fxButton.sources = new[] { menuAudio.GetComponent<AudioSource>() };
            fxButton.GetComponent<Button>().onClick.AddListener(fxButton.Toggle);

            Button flagButton = Button("FlagButton", menu.transform, menuAudio.PlayClick, 7, 4);
            ChangeLanguage changeLanguage = flagButton.gameObject.AddComponent<ChangeLanguage>();
            changeLanguage.FlagImage = flagButton.GetComponent<Image>();
            // The flags go English, Italian, French, German, Spanish, the same order as the names
            // below.
            changeLanguage.flags = new[] { new Sprite("flag_en"), new Sprite("flag_it"), new Sprite("flag_fr"), new Sprite("flag_de"), new Sprite("flag_es") };
            flagButton.onClick.AddListener(changeLanguage.changeLanguage);

            LanguageGroup languages = Add<LanguageGroup>("LanguagePanel", menu.transform, 7, 2);
            string[] names = { "English", "Italian", "French", "German", "Spanish" };
            languages.languageToggles = new Toggle[names.Length];
            // The toggles are stacked at local y 0 to -4, with sprite "flag_" plus the lowercased
            // name, so "French" shows "flag_french". Each name must be a SupportedLanguage member
            // or Enum.Parse throws. The ToggleGroup must already be on the LanguageGroup's object.
            for (int i = 0; i < names.Length; i++)
            {
                Toggle toggle = Picture(names[i], languages.transform, "flag_" + names[i].ToLowerInvariant(), 0, -i).gameObject.AddComponent<Toggle>();
                toggle.group = languages.GetComponent<ToggleGroup>();
                Language language = toggle.gameObject.AddComponent<Language>();
                language.language = (SupportedLanguage)System.Enum.Parse(typeof(SupportedLanguage), names[i]);
                language.menuAudio = menuAudio;
                // Both listeners ignore the bool, so they run whether the toggle turns on or off.
                toggle.onValueChanged.AddListener(on => language.changeLanguage());
                RadioButtonAnimator animator = toggle.gameObject.AddComponent<RadioButtonAnimator>();
                toggle.onValueChanged.AddListener(on => animator.Animate());
                languages.languageToggles[i] = toggle;
            }

            Label("RecordLabel", menu.transform, "Record", -3, -3);
            Add<RecordCounter>("RecordText", menu.transform, -2, -3);

            // The shop's coins, bombs and cost texts sit at local y 2, 1 and 0, with the buy
            // button at -1.
            BombShop shop = Obj("Shop", menu.transform, 4, -2).AddComponent<BombShop>();
            shop.CoinsText = Add<TextAnimator>("CoinsText", shop.transform, 0, 2);
            shop.BombsText = Add<TextAnimator>("BombsText", shop.transform, 0, 1);
            shop.BombCostText = Add<TextAnimator>("BombCostText", shop.transform, 0, 0);
            shop.BombCostText.gameObject.AddComponent<OnEnableAnimateAlpha>().fromColor = Color.clear;
            ShopButton buy = Button("BuyBombButton", shop.transform, menuAudio.PlayClick, 0, -1).gameObject.AddComponent<ShopButton>();
            buy.buyBomb = shop;
            buy.GetComponent<Button>().onClick.AddListener(buy.OnClick);

            // The "not ready" toast serves both the ad button and AdMobMenu's no-internet prefab.
            Text notReady = Toast("NotReadyToast", "No video ready now");
            Text wait = Toast("WaitToast", "Come back later for another video");
            SynchAd adButton = Button("AdButton", menu.transform, menuAudio.PlayClick, -4, -2).gameObject.AddComponent<SynchAd>();
            adButton.disabledColor = new Color(0.5f, 0.5f, 0.5f);
            adButton.ToastPrefab = notReady.gameObject;
            adButton.canvas = canvas;
            adButton.GetComponent<Button>().onClick.AddListener(adButton.OnClick);
            // The ad parts point at each other: the button and AdMobMenu both ways, and AdMobMenu
            // and AdButtonManager both ways. They share the shop's coins text and the canvas.
            AdMobMenu adMobMenu = Obj("AdMobMenu").AddComponent<AdMobMenu>();
            adMobMenu.CoinsText = shop.CoinsText.GetComponent<Text>();
            adMobMenu.synchronizeAd = adButton;
            adMobMenu.NoInternetToastPrefab = notReady.gameObject;
            adMobMenu.MyCanvas = canvas.gameObject;
            adButton.admobMenu = adMobMenu;
            AdButtonManager adManager = Obj("AdButtonManager").AddComponent<AdButtonManager>();
            adManager.adMobMenu = adMobMenu;
            adManager.AdButton = adButton.GetComponent<Button>();
            adManager.WaitToast = wait.gameObject;
            adManager.canvas = canvas.gameObject;
            adManager.timer = Add<Timer>("Timer", menu.transform, -4, -3);
            adMobMenu.manager = adManager;

            // The quit panel starts hidden. Yes calls quit.Quit and no calls quit.BackFromQuit.
            GameObject quitPanel = Panel("QuitPanel", canvas, false);
            quitPanel.AddComponent<OnEnableAnimate>();
            Label("QuitQuestion", quitPanel.transform, "Quit the game?", 0, 1);
            ApplicationQuit quit = Obj("ApplicationQuit").AddComponent<ApplicationQuit>();
            quit.ObjectsToHide = new[] { menu };
            quit.QuitPanel = quitPanel;
            Button("QuitYes", quitPanel.transform, quit.Quit, -1, 0);
            Button("QuitNo", quitPanel.transform, quit.BackFromQuit, 1, 0);
        }
    }
}
