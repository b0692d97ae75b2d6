/*
 * Plays the Main Menu scene: the bomb shop, music and effect switches, language choice by toggle
 * or flag, the rewarded-video button with its eight-hour lock, the offline ad case, the quit
 * dialog and the buttons that open other scenes. It also checks TimeManager.compare at its
 * eight-hour edge and Timer's countdown on their own. Menu loads the scene and can change saved
 * data through a callback before loading it again. Building a new Menu in the middle of a test
 * keeps the same save folder, which is how the tests check that settings and purchases persist.
 */
using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Tests.World;

namespace Tests
{
    public class MainMenuTests : SceneTest
    {
        readonly StringWriter output = new StringWriter();

        static T Find<T>(string name) where T : Component => Named(name).GetComponent<T>();

        /// <summary>
        /// With a callback, a first load comes before it, and the returned Player is a fresh load
        /// made after the callback has saved its changes.
        /// </summary>
        Player Menu(System.Action<GameControl> saved = null)
        {
            if (saved != null)
            {
                new Player(output, "Main Menu");
                saved(GameControl.control);
            }
            return new Player(output, "Main Menu");
        }

        [Fact]
        public void ShopSellsBombsAtRisingPricesAndKeepsThem()
        {
            World.NewSaveFolder();
            Player player = Menu(c => { c.coins = 200; c.SaveCoinData(); });
            player.Run("frames 2");
            // 200 coins buy a bomb for 50, leaving 150 and 2 bombs, and the next price shows 125.
            player.Run("press BuyBombButton");
            Assert.Equal(new[] { "150", "2", "125" }, new[] { TextOf("CoinsText"), TextOf("BombsText"), TextOf("BombCostText") });
            player.Run("press BuyBombButton");
            player.Run("press BuyBombButton");
            // The second buy costs 125 (150 to 25); the third press is refused, since 25 is short
            // of the new price of 300, so the bombs stay at 3.
            Assert.Equal(new[] { "25", "3", "300" }, new[] { TextOf("CoinsText"), TextOf("BombsText"), TextOf("BombCostText") });

            // A fresh load shows the same coins and bombs, so the shop saved them.
            player = Menu();
            player.Run("frames 2");
            Assert.Equal(new[] { "25", "3" }, new[] { TextOf("CoinsText"), TextOf("BombsText") });
        }

        [Fact]
        public void AudioButtonsSwitchMusicAndEffectsAndAreSaved()
        {
            World.NewSaveFolder();
            Player player = Menu();
            player.Run("frames 2");
            player.Run("press MusicButton");
            player.Run("press FxButton");
            Assert.False(Find<AudioSource>("MenuMusic").isPlaying);
            Assert.True(Find<AudioSource>("MenuAudio").mute);
            // With effects muted, the flag press must play no clip.
            HostHooks.PlayedClips.Clear();
            player.Run("press FlagButton");
            Assert.Empty(HostHooks.PlayedClips);

            player = Menu();
            player.Run("frames 2");
            Assert.False(Find<AudioSource>("MenuMusic").isPlaying);
            // The saved switches come back on reload as off sprites, and the music stays stopped.
            Assert.Equal("music_off", Find<Image>("MusicButton").overrideSprite.name);
            Assert.Equal("fx_off", Find<Image>("FxButton").overrideSprite.name);
            HostHooks.PlayedClips.Clear();
            player.Run("press FlagButton");
            Assert.Empty(HostHooks.PlayedClips);
            // Turning effects back on makes the next flag press play exactly one click, while
            // music stays off.
            player.Run("press FxButton");
            player.Run("press FlagButton");
            Assert.Equal(new[] { "click" }, HostHooks.PlayedClips);
            Assert.False(Find<AudioSource>("MenuMusic").isPlaying);
        }

        [Fact]
        public void LanguagesAreChosenByToggleOrFlagAndKept()
        {
            World.NewSaveFolder();
            // English is stored first, so the toggles and flag start from en.
            PlayerPrefs.SetString("language", "en");
            Player player = Menu();
            player.Run("frames 2");
            player.Run("toggle Italian");
            // A second toggle on Italian leaves it on rather than clearing the choice, and only
            // one language is on at a time.
            player.Run("toggle Italian");
            Assert.Equal(new[] { false, true, false, false, false },
                new[] { "English", "Italian", "French", "German", "Spanish" }.Select(n => Find<Toggle>(n).isOn));
            Assert.Equal("it", PlayerPrefs.GetString("language"));

            player = Menu();
            player.Run("frames 2");
            Assert.True(Find<Toggle>("Italian").isOn);
            Assert.Equal("it", LocalizationEditor.LEManager.CurrentLocSet);
            var steps = new System.Collections.Generic.List<string>();
            // Five flag presses step from it through fr, de, es and en back to it, so the stored
            // language ends where it began.
            for (int i = 0; i < 5; i++)
            {
                player.Run("press FlagButton");
                steps.Add(Find<Image>("FlagButton").overrideSprite.name);
            }
            Assert.Equal(new[] { "flag_fr", "flag_de", "flag_es", "flag_en", "flag_it" }, steps);
            Assert.Equal("it", PlayerPrefs.GetString("language"));
        }

        [Fact]
        public void MenuVideoGivesCoinsThenLocksTheButtonForEightHours()
        {
            World.NewSaveFolder();
            Player player = Menu();
            player.Run("frames 2");
            player.Run("press AdButton");
            player.Run("frames 1");
            // One video gives 30 coins and locks the button.
            Assert.Equal("30", TextOf("CoinsText"));
            Assert.False(Find<Button>("AdButton").interactable);
            Assert.Contains(HostHooks.SceneObjects, o => o.name == "WaitToast(Clone)");
            // The countdown shows 07:59:59 at once and loses one second per second of play.
            Assert.Equal("07:59:59", TextOf("Timer"));
            player.Run("wait 1");
            Assert.Equal("07:59:58", TextOf("Timer"));

            player = Menu();
            player.Run("frames 2");
            Assert.Equal("30", TextOf("CoinsText"));
            Assert.False(Find<Button>("AdButton").interactable);

            // Saving an ad date nine hours back puts it past the eight-hour lock, so the next load
            // enables the button again.
            GameControl.control.saveMenuAdDate(TimeManager.getDateTime().AddHours(-9));
            player = Menu();
            player.Run("frames 2");
            Assert.True(Find<Button>("AdButton").interactable);
        }

        [Fact]
        public void OfflineVideoButtonShowsTheNotReadyToastAndGivesNothing()
        {
            World.NewSaveFolder();
            // With ADS_OFFLINE set, the video is not ready: a toast shows and no coins are given;
            // the variable is cleared again at the end.
            System.Environment.SetEnvironmentVariable("ADS_OFFLINE", "1");
            Player player = Menu();
            player.Run("frames 2");
            player.Run("press AdButton");
            player.Run("frames 1");
            Assert.Contains(HostHooks.SceneObjects, o => o.name == "NotReadyToast(Clone)");
            Assert.Equal("0", TextOf("CoinsText"));
            System.Environment.SetEnvironmentVariable("ADS_OFFLINE", null);
        }

        [Fact]
        public void BackKeyAsksBeforeQuitting()
        {
            World.NewSaveFolder();
            Player player = Menu();
            player.Run("key Escape");
            // The back key hides the Menu object while the quit question shows, and QuitNo shows
            // it again.
            GameObject menu = HostHooks.SceneObjects.First(o => o.name == "Menu");
            Assert.False(menu.activeSelf);
            player.Run("press QuitNo");
            Assert.True(menu.activeSelf);
            player.Run("key Escape");
            player.Run("press QuitYes");
            Assert.True(player.Quit);
        }

        [Fact]
        public void MenuButtonsOpenTheirScenes()
        {
            World.NewSaveFolder();
            // Each button gets its own fresh menu load, since a press leaves the menu scene.
            foreach (var pair in new[] { ("PlayButton", "Game"), ("VersusButton", "Versus"), ("TutorialButton", "Tutorial") })
            {
                Player player = Menu();
                player.Run("wait 1");
                player.Run("press " + pair.Item1);
                Assert.Equal(pair.Item2, HostHooks.ActiveScene);
            }
        }

        [Fact]
        public void AdIntervalEdgeAndTimerBorrow()
        {
            var now = System.DateTime.Now;
            // Exactly eight hours is not yet past the limit; one second more is, so compare needs
            // a gap longer than the given hours.
            Assert.False(TimeManager.compare(now, now.AddHours(-8), 8));
            Assert.True(TimeManager.compare(now, now.AddHours(-8).AddSeconds(-1), 8));

            World.NewSaveFolder();
            Timer timer = null;
            // Load registers the build action as the Test scene and launches it; timer is set
            // inside that action and used right after Load returns.
            World.Load(() => timer = new GameObject("Timer").AddComponent<Timer>());
            timer.startCountDown(1, 0, 0);
            Assert.Equal("01:00:00", timer.GetComponent<Text>().text);
            // World.Run(1) takes 60 steps; one second off 01:00:00 borrows from the hours and
            // minutes to give 00:59:59.
            World.Run(1);
            Assert.Equal("00:59:59", timer.GetComponent<Text>().text);
        }
    }
}
