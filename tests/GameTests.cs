/*
 * Plays the Game scene through Player command strings and checks scene objects, the time scale,
 * on-screen texts and GameManager counters. Match starts a match and, unless asked, switches the
 * Spawners object off, so each test places its own enemies and pick-ups with Spawn. Spawn takes
 * objects from a spawner's pool the way the spawner does, so pooling is still exercised. Lose
 * drives the ball to the right to cost a life. Each test first calls World.NewSaveFolder, so saved
 * coins, bombs and records start empty, and SceneTest fails any test whose run left engine errors.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Tests.World;

namespace Tests
{
    public class GameTests : SceneTest
    {
        /// <summary>
        /// Collects everything the game prints, so tests can look for lines such as "[ad]
        /// interstitial"; xUnit builds a new instance, and so a new writer, for each test.
        /// </summary>
        readonly StringWriter output = new StringWriter();

        /// <summary>
        /// Console.SetOut is process-wide; this holds only because Harness turns off parallel test
        /// runs.
        /// </summary>
        public GameTests() => System.Console.SetOut(output);

        /// <summary>
        /// Looked up again on each use, so after a scene reload it refers to the new ball; Named
        /// throws if no object has that name.
        /// </summary>
        static Rigidbody2D Ball => Named("Ball").GetComponent<Rigidbody2D>();

        /// <summary>A started match, its spawners held back unless asked for, so that only what a test places meets the ball.</summary>
        Player Match(System.Action<GameControl> saved = null, bool spawners = false)
        {
            // The callback runs after this first load and before the second Player below, so the
            // match is played on a scene loaded after the callback's changes were saved.
            var player = new Player(output, "Game");
            if (saved != null)
            {
                saved(GameControl.control);
                player = new Player(output, "Game");
            }
            // Two frames let the scene settle before the tap at 960,540, the same tap that
            // TapStartsTheMatchAndPauseFreezesIt shows sets the time scale from 0 to 1.
            player.Run("frames 2");
            player.Run("tap 960 540");
            player.Run("frames 1");
            // Turning Spawners off stops random arrivals; Spawn still works because it calls the
            // pool method on the component directly.
            Named("Spawners").SetActive(spawners);
            return player;
        }

        /// <summary>Takes an object from a spawner's pool as the spawner does, and places it.</summary>
        static GameObject Spawn(string spawner, float x, float y)
        {
            // getObjectToSpawn is private, so it is found by reflection; if it is renamed, take is
            // null and Invoke throws, failing every test that spawns.
            MethodInfo take = typeof(AutoObjectSpawnerWithPool).GetMethod("getObjectToSpawn", BindingFlags.NonPublic | BindingFlags.Instance);
            GameObject g = (GameObject)take.Invoke(Named(spawner).GetComponent<AutoObjectSpawnerWithPool>(), null);
            g.transform.position = new Vector3(x, y, 0);
            return g;
        }

        /// <summary>Sends the ball into the right border.</summary>
        static void Lose(Player player)
        {
            // At x 8.3 and 8 units a second to the right, a 0.2 s wait moves the ball about 1.6
            // units further, past the right edge.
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
        }

        [Fact]
        public void PadsFollowFingersAndALostBallWaitsOnItsPad()
        {
            World.NewSaveFolder();
            Player player = Match();
            player.Run("wait 0.5");
            // Half a second after the start the ball still moves at exactly (8, 0).
            Assert.Equal(new Vector2(8, 0), Ball.velocity);
            var speed = Named("Ball").GetComponent<AcceleratingBallController>();
            player.Run("wait 5");
            // Five seconds of play raise maxSpeed from 8 to 8.5; losing the ball resets it to 8,
            // as checked below.
            Assert.Equal(8.5f, speed.maxSpeed);

            player.Run("down 1 300 540");
            player.Run("move 1 300 1080");
            player.Run("frames 3");
            // Precision 2 compares to two decimal places; dragging finger 1 from y 540 to 1080
            // brings the left pad to y 4.
            Assert.Equal(4f, Named("LeftPad").transform.position.y, 2);
            Lose(player);
            Assert.Equal("2", TextOf("LivesText"));
            Assert.Equal(8f, speed.maxSpeed);
            // After a lost ball it waits at (6.5, 0, 0), and Space sends it back to the left.
            Assert.Equal(new Vector3(6.5f, 0, 0), Named("Ball").transform.position);
            player.Run("key Space");
            player.Run("wait 0.1");
            Assert.True(Ball.velocity.x < 0);
        }

        [Fact]
        public void TheBallKillsEnemiesAndBeatingTheRecordTurnsTheCountGreen()
        {
            World.NewSaveFolder();
            // A saved record of one kill means the two kills below beat it, which turns KillsText
            // green.
            Player player = Match(c => { c.recordEnemies = 1; c.SaveRecordData(); });
            GameObject wanderer = Spawn("WandererSpawner", 2, 0);
            // The wanderer is held still at x 2 so the ball, moving right along y 0, is sure to
            // reach it before the threequarter at x 4.
            wanderer.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            GameObject threequarter = Spawn("ThreequarterSpawner", 4, 0);
            player.Run("wait 0.6");
            var manager = GameManager.gameManager;
            Assert.Equal(new[] { 1, 1 }, new[] { manager.killedWanderers, manager.killedThreequarters });
            Assert.False(wanderer.activeSelf || threequarter.activeSelf);
            // The ball keeps moving right at nearly full speed, so the kills did not bounce it
            // back.
            Assert.True(Ball.velocity.x > 7.9f);
            Assert.Equal("2", TextOf("KillsText"));
            Assert.Equal(Color.green, Named("KillsText").GetComponent<Text>().color);
        }

        [Fact]
        public void TheBallPassesAnInvulnerableGhostAndKillsItOnceVisible()
        {
            World.NewSaveFolder();
            Player player = Match();
            GameObject ghost = Spawn("GhostSpawner", 0, 4);
            // Wandering is switched off and the ghost is held still, so only the test moves it.
            ghost.GetComponent<WanderWithPool>().enabled = false;
            ghost.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            player.Run("wait 5.1");
            // After 5.1 s the ghost is put one unit ahead of the ball in its direction of travel;
            // half a second later it must still be alive, and only after another 4 s is it gone.
            ghost.transform.position = Named("Ball").transform.position + new Vector3(Ball.velocity.x > 0 ? 1 : -1, 0, 0);
            player.Run("wait 0.5");
            Assert.True(ghost.activeSelf);
            player.Run("wait 4");
            Assert.False(ghost.activeSelf);
            Assert.Equal(1, GameManager.gameManager.killedGhosts);
        }

        [Fact]
        public void ALazyDiesOnlyOnceTheBallKnocksItOutOfItsField()
        {
            World.NewSaveFolder();
            Player player = Match();
            // One lazy is set off the ball's path at (-5, 4.5), and one is set in it at (3, 0);
            // the knocked one survives 3 s, is gone by 5 s, and the untouched one stays.
            GameObject untouched = Spawn("LazySpawner", -5, 4.5f);
            GameObject knocked = Spawn("LazySpawner", 3, 0);
            player.Run("wait 3");
            Assert.True(knocked.activeSelf);
            Assert.Equal(0, GameManager.gameManager.killedLazies);
            player.Run("wait 2");
            Assert.False(knocked.activeSelf);
            Assert.True(untouched.activeSelf);
            Assert.Equal(1, GameManager.gameManager.killedLazies);
            Assert.Equal("1", TextOf("KillsText"));
        }

        [Fact]
        public void StartedSpawnersTakeEachEnemyAndPickUpFromTheirPools()
        {
            World.NewSaveFolder();
            Player player = Match(spawners: true);
            // Taken right after the start, before any spawning: the inactive clones that the pools
            // already hold.
            var pooled = HostHooks.SceneObjects.Where(o => !o.activeSelf && o.name.EndsWith("(Clone)")).ToList();
            var seen = new System.Collections.Generic.Dictionary<string, GameObject>();
            // Runs 720 frames one by one, noting the first active object of each clone name.
            for (int i = 0; i < 12 * 60; i++)
            {
                player.Frame();
                foreach (GameObject o in HostHooks.SceneObjects.Where(o => o.activeSelf && o.name.EndsWith("(Clone)")))
                    if (!seen.ContainsKey(o.name)) seen[o.name] = o;
            }
            string[] kinds = { "Wanderer", "Ghost", "Lazy", "Threequarter", "Coin", "BombPickUp" };
            // Each kind must have been seen, or the lookup throws, and its first active object
            // must be one of the pooled ones, which shows spawners reuse pooled objects rather
            // than creating new ones.
            Assert.All(kinds, kind => Assert.Contains(seen[kind + "(Clone)"], pooled));
        }

        [Fact]
        public void PickUpsAddCoinsAndBombsOrGoBackToTheirPool()
        {
            World.NewSaveFolder();
            Player player = Match();
            // The coin and the bomb pick-up lie close to the ball's rightward path; the third coin
            // at (-3, 3) is placed away from it.
            Spawn("CoinSpawner", 2, 0.8f);
            Spawn("BombSpawner", 4, 1.5f);
            GameObject missed = Spawn("CoinSpawner", -3, 3);
            player.Run("wait 0.6");
            Assert.Equal("1", TextOf("CoinsText"));
            // BombsText goes from 1 to 2; AnArmedBombThrownOnTheFieldKillsWhatItReaches shows the
            // match starts with one bomb, which it spends to reach 0.
            Assert.Equal("2", TextOf("BombsText"));
            player.Run("wait 2.5");
            // After 3.1 s in all, the missed coin has gone inactive, and the next Spawn from the
            // same spawner returns that same object.
            Assert.False(missed.activeSelf);
            Assert.Same(missed, Spawn("CoinSpawner", 0, 3));
        }

        [Fact]
        public void AnArmedBombThrownOnTheFieldKillsWhatItReaches()
        {
            World.NewSaveFolder();
            Player player = Match();
            // All three enemies are placed close together around (2.2, -2.2), so that one bomb
            // thrown with the tap below reaches them all.
            GameObject wanderer = Spawn("WandererSpawner", 2.2f, -2.2f);
            GameObject lazy = Spawn("LazySpawner", 2.2f, -2.8f);
            GameObject threequarter = Spawn("ThreequarterSpawner", 3, -1.5f);
            player.Run("press BombButton");
            Assert.True(Named("BombField").activeSelf);
            player.Run("tap 1200 300");
            player.Run("frames 2");
            // The single starting bomb is used up, and the field closes after the throw.
            Assert.Equal(0, GameManager.gameManager.bombs);
            Assert.False(wanderer.activeSelf || lazy.activeSelf || threequarter.activeSelf);
            Assert.Equal(3, GameManager.gameManager.killedCounter);
            Assert.Equal(1, GameManager.gameManager.killedThreequarters);
            Assert.False(Named("BombField").activeSelf);
        }

        [Fact]
        public void LastChanceIsPaidWithCoinsOrWithAVideo()
        {
            World.NewSaveFolder();
            // 40 coins are saved, and the last chance costs 30, leaving 10.
            Player player = Match(c => { c.coins = 40; c.SaveCoinData(); });
            GameManager.gameManager.lives = 1;
            Lose(player);
            Assert.True(Named("LastChancePanel").activeSelf);
            // The last-chance panel freezes time until the player chooses.
            Assert.Equal(0, Time.timeScale);
            player.Run("press LastChanceButton");
            player.Run("press PayButton");
            Assert.Equal(new[] { "10", "1" }, new[] { TextOf("CoinsText"), TextOf("LivesText") });
            Assert.Equal(1, Time.timeScale);
            player.Run("wait 0.5");
            // The bought life brings the ball back into play, moving left from x 7 or less.
            Assert.True(Ball.velocity.x < 0 && Named("Ball").transform.position.x < 7);

            // The second half uses a fresh save with no coins, so the same button plays a rewarded
            // video instead of charging.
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
            // Five kills is the score that should become the record, read back as RecordText "5"
            // on the menu at the end.
            GameManager.gameManager.killedCounter = 5;
            Lose(player);
            // Clearing the list first means game_over must come from the NoThanks press.
            HostHooks.PlayedClips.Clear();
            player.Run("press NoThanksButton");
            Assert.True(Named("GameOverPanel").activeSelf);
            Assert.Contains("game_over", HostHooks.PlayedClips);
            Assert.Contains("[ad] interstitial", output.ToString());
            Assert.Equal(0, Time.timeScale);
            player.Run("press RetryButton");
            player.Run("frames 2");
            Assert.Equal("Game", HostHooks.ActiveScene);
            // Retry reloads Game with lives back at 3.
            Assert.Equal("3", TextOf("LivesText"));

            // The reloaded match has to be started again by a tap before the ball can be lost.
            player.Run("tap 960 540");
            GameManager.gameManager.lives = 1;
            Lose(player);
            player.Run("press NoThanksButton");
            player.Run("press MenuButton");
            player.Run("frames 2");
            Assert.Equal("Main Menu", HostHooks.ActiveScene);
            Assert.Equal("5", TextOf("RecordText"));
        }

        [Fact]
        public void GameRulesLastChanceOnceAndShortCoinsRefused()
        {
            World.NewSaveFolder();
            // No tap is made here, so gameOver is called directly with the match not started.
            new Player(output, "Game").Run("frames 2");
            GameManager manager = GameManager.gameManager;
            manager.gameOver();
            Assert.True(Named("LastChancePanel").activeSelf);
            // A second game over skips the last chance, which is offered only once per match.
            manager.gameOver();
            Assert.True(Named("GameOverPanel").activeSelf && !Named("LastChancePanel").activeSelf);

            manager.coins = 29;
            // 29 coins are one short of 30, so pay fails and takes nothing.
            Assert.False(manager.pay(30));
            Assert.Equal(29, manager.coins);

            // A second GameManager leaves the static instance and its coins as they were.
            new GameObject("SecondManager").AddComponent<GameManager>();
            Assert.Same(manager, GameManager.gameManager);
            Assert.Equal(29, manager.coins);
        }
    }
}
