/*
 * Checks where a launch leads: it starts at Start, reaches Splash within a second, then goes to
 * Tutorial on a fresh save, or to Main Menu once play_tutorial is 1.
 */
using System.IO;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class StartTests : SceneTest
    {
        [Fact]
        public void FirstLaunchGoesThroughSplashToTheTutorial()
        {
            World.NewSaveFolder();
            var player = new Player(new StringWriter());
            Assert.Equal("Start", HostHooks.ActiveScene);
            player.Run("wait 1");
            Assert.Equal("Splash", HostHooks.ActiveScene);
            player.Run("wait 3");
            Assert.Equal("Tutorial", HostHooks.ActiveScene);
        }

        [Fact]
        public void PlayedTutorialSendsALaunchToTheMenu()
        {
            World.NewSaveFolder();
            // Stored before the Player is built, so the first load already sees the tutorial as
            // played.
            PlayerPrefs.SetInt("play_tutorial", 1);
            var player = new Player(new StringWriter());
            player.Run("wait 4");
            Assert.Equal("Main Menu", HostHooks.ActiveScene);
        }
    }
}
