using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Tests.World;

namespace Tests
{
    public class GameTests
    {
        readonly StringWriter output = new StringWriter();

        public GameTests() => System.Console.SetOut(output);

        static Rigidbody2D Ball => Named("Ball").GetComponent<Rigidbody2D>();

        /// <summary>A started match with its spawners held back, so that only what a test places meets the ball.</summary>
        Player Match(System.Action<GameControl> saved = null)
        {
            var player = new Player(output, "Game");
            if (saved != null)
            {
                saved(GameControl.control);
                player = new Player(output, "Game");
            }
            player.Run("frames 2");
            player.Run("tap 960 540");
            Named("Spawners").SetActive(false);
            return player;
        }

        static GameObject Place(string spawner, float x, float y)
        {
            var prefab = Named(spawner).GetComponent<AutoObjectSpawner>().prefabToSpawn;
            GameObject g = Object.Instantiate(prefab);
            g.transform.position = new Vector3(x, y, 0);
            return g;
        }

        /// <summary>Sends the ball into the right border.</summary>
        static void Lose(Player player)
        {
            Named("Ball").transform.position = new Vector3(8.3f, 3, 0);
            Ball.velocity = new Vector2(8, 0);
            player.Run("wait 0.2");
        }

        [Fact]
        public void TapStartsTheMatchAndPauseFreezesIt()
        {
            World.NewSaveFolder();
            var player = new Player(output, "Game");
            player.Run("frames 2");
            Assert.True(Named("TapToStart").activeSelf);
            Assert.Equal(0, Time.timeScale);
            player.Run("tap 960 540");
            Assert.Equal(1, Time.timeScale);
            Assert.True(Named("Spawners").activeSelf && Named("PauseButton").activeSelf);
            player.Run("press PauseButton");
            Assert.Equal(0, Time.timeScale);
            Assert.True(Named("PausePanel").activeSelf);
            player.Run("press ResumeButton");
            Assert.Equal(1, Time.timeScale);
            Assert.Empty(HostHooks.Errors);
        }

        [Fact]
        public void PadsFollowFingersAndALostBallWaitsOnItsPad()
        {
            World.NewSaveFolder();
            Player player = Match();
            player.Run("wait 0.5");
            Assert.Equal(new Vector2(8, 0), Ball.velocity);
            var speed = Named("Ball").GetComponent<AcceleratingBallController>();
            player.Run("wait 5");
            Assert.Equal(8.5f, speed.maxSpeed);

            player.Run("down 1 300 540");
            player.Run("move 1 300 1080");
            player.Run("frames 3");
            Assert.Equal(4f, Named("LeftPad").transform.position.y, 2);
            Lose(player);
            Assert.Equal("2", TextOf("LivesText"));
            Assert.Equal(8f, speed.maxSpeed);
            Assert.Equal(new Vector3(6.5f, 0, 0), Named("Ball").transform.position);
            player.Run("key Space");
            player.Run("wait 0.1");
            Assert.True(Ball.velocity.x < 0);
        }

        [Fact]
        public void TheBallKillsEnemiesAndBeatingTheRecordTurnsTheCountGreen()
        {
            World.NewSaveFolder();
            Player player = Match(c => { c.recordEnemies = 1; c.SaveRecordData(); });
            Place("WandererSpawner", 2, 0).GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            GameObject ghost = Place("GhostSpawner", -1.5f, 0);
            ghost.layer = LayerMask.NameToLayer("Invulnerable");
            ghost.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            Place("ThreequarterSpawner", -3.5f, 0);
            player.Run("wait 1.2");
            var manager = GameManager.gameManager;
            Assert.Equal(new[] { 1, 0, 1 }, new[] { manager.killedWanderers, manager.killedGhosts, manager.killedThreequarters });
            Assert.Equal("2", TextOf("KillsText"));
            Assert.Equal(Color.green, Named("KillsText").GetComponent<Text>().color);
            Assert.True(ghost.activeSelf);
        }

        [Fact]
        public void PickUpsAddCoinsAndBombsOrGoBackToTheirPool()
        {
            World.NewSaveFolder();
            Player player = Match();
            Place("CoinSpawner", 2, 0.8f);
            Place("BombSpawner", 4, 1.5f);
            GameObject missed = Place("CoinSpawner", -3, 3);
            player.Run("wait 0.6");
            Assert.Equal("1", TextOf("CoinsText"));
            Assert.Equal("2", TextOf("BombsText"));
            player.Run("wait 2.5");
            Assert.False(missed.activeSelf);
        }

        [Fact]
        public void AnArmedBombThrownOnTheFieldKillsWhatItReaches()
        {
            World.NewSaveFolder();
            Player player = Match();
            GameObject wanderer = Place("WandererSpawner", 2.2f, -2.2f);
            GameObject lazy = Place("LazySpawner", 2.2f, -2.8f);
            player.Run("press BombButton");
            Assert.True(Named("BombField").activeSelf);
            player.Run("tap 1200 300");
            player.Run("frames 2");
            Assert.Equal(0, GameManager.gameManager.bombs);
            Assert.False(wanderer.activeSelf || lazy.activeSelf);
            Assert.Equal(2, GameManager.gameManager.killedCounter);
            Assert.False(Named("BombField").activeSelf);
        }

        [Fact]
        public void LastChanceIsPaidWithCoinsOrWithAVideo()
        {
            World.NewSaveFolder();
            Player player = Match(c => { c.coins = 40; c.SaveCoinData(); });
            GameManager.gameManager.lives = 1;
            Lose(player);
            Assert.True(Named("LastChancePanel").activeSelf);
            Assert.Equal(0, Time.timeScale);
            player.Run("press LastChanceButton");
            player.Run("press PayButton");
            Assert.Equal(new[] { "10", "1" }, new[] { TextOf("CoinsText"), TextOf("LivesText") });
            Assert.Equal(1, Time.timeScale);
            player.Run("wait 0.5");
            Assert.True(Ball.velocity.x < 0 && Named("Ball").transform.position.x < 7);

            World.NewSaveFolder();
            player = Match();
            GameManager.gameManager.lives = 1;
            Lose(player);
            player.Run("press LastChanceButton");
            player.Run("frames 1");
            Assert.Contains("[ad] rewarded video", output.ToString());
            Assert.Equal(new[] { "0", "1" }, new[] { TextOf("CoinsText"), TextOf("LivesText") });
            Assert.True(AdMobUtilities.adMob.lastChanced);
        }

        [Fact]
        public void GameOverSavesTheRecordAndOffersRetryAndMenu()
        {
            World.NewSaveFolder();
            Player player = Match();
            GameManager.gameManager.lives = 1;
            GameManager.gameManager.killedCounter = 5;
            Lose(player);
            HostHooks.PlayedClips.Clear();
            player.Run("press NoThanksButton");
            Assert.True(Named("GameOverPanel").activeSelf);
            Assert.Contains("game_over", HostHooks.PlayedClips);
            Assert.Contains("[ad] interstitial", output.ToString());
            Assert.Equal(0, Time.timeScale);
            player.Run("press RetryButton");
            player.Run("frames 2");
            Assert.Equal("Game", HostHooks.ActiveScene);
            Assert.Equal("3", TextOf("LivesText"));

            player.Run("tap 960 540");
            GameManager.gameManager.lives = 1;
            Lose(player);
            player.Run("press NoThanksButton");
            player.Run("press MenuButton");
            player.Run("frames 2");
            Assert.Equal("Main Menu", HostHooks.ActiveScene);
            Assert.Equal("5", TextOf("RecordText"));
            Assert.Empty(HostHooks.Errors);
        }

        [Fact]
        public void GameRulesLastChanceOnceShortCoinsAndKillsSavedOnce()
        {
            World.NewSaveFolder();
            new Player(output, "Game").Run("frames 2");
            GameManager manager = GameManager.gameManager;
            manager.gameOver();
            Assert.True(Named("LastChancePanel").activeSelf);
            manager.gameOver();
            Assert.True(Named("GameOverPanel").activeSelf && !Named("LastChancePanel").activeSelf);

            manager.coins = 29;
            Assert.False(manager.pay(30));
            Assert.Equal(29, manager.coins);

            manager.killedCounter = 4;
            manager.killedGhosts = 4;
            manager.Save();
            Assert.Equal(new[] { 4, 4, 4 }, new[] { GameControl.control.killedEnemies, GameControl.control.killedGhosts, GameControl.control.recordGhosts });
        }
    }
}
