/*
 * Tests for the two-player Versus scene, driven through a scripted Player that feeds frames,
 * touches, keys and button presses. Each test starts a match with Match, which makes a new save
 * folder, stores the language and taps to start. Hit then sends the ball past one side and lets it
 * run. Console output goes to one StringWriter, so tests can assert on logged lines such as the ad
 * call.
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
    public class VersusTests : SceneTest
    {
        readonly StringWriter output = new StringWriter();

        /// <summary>
        /// Console output is redirected in the constructor, so the writer captures everything
        /// printed during that test.
        /// </summary>
        public VersusTests() => System.Console.SetOut(output);


        Player Match(string language = "en")
        {
            World.NewSaveFolder();
            // A first Player is built and discarded before the language is stored, and the
            // returned Player is built after it.
            new Player(output, "Versus");
            PlayerPrefs.SetString("language", language);
            var player = new Player(output, "Versus");
            player.Run("frames 2");
            player.Run("tap 960 540");
            return player;
        }

        static void Hit(Player player, float x)
        {
            // A positive x places the ball beyond the right pad and a negative x beyond the left
            // one, with a velocity pointing outward.
            Named("Ball").transform.position = new Vector3(x, 3, 0);
            Named("Ball").GetComponent<Rigidbody2D>().velocity = new Vector2(x > 0 ? 8 : -8, 0);
            player.Run("wait 0.2");
        }

        [Fact]
        public void EachPlayerMovesTheirOwnPad()
        {
            Player player = Match();
            Assert.Equal(1, Time.timeScale);
            player.Run("down 1 300 540");
            player.Run("down 2 1600 540");
            // Both pads are expected to follow the screen y of their own finger: 700 raises
            // LeftPad above 1 and 400 lowers RightPad below -1.
            player.Run("move 1 300 700");
            player.Run("move 2 1600 400");
            player.Run("frames 3");
            Assert.True(Named("LeftPad").transform.position.y > 1);
            Assert.True(Named("RightPad").transform.position.y < -1);
            player.Run("press PauseButton");
            Assert.Equal(0, Time.timeScale);
            player.Run("press ResumeButton");
            Assert.Equal(1, Time.timeScale);
        }

        [Fact]
        public void TheSideThatIsHitLosesALifeAndRelaunches()
        {
            Player player = Match();
            // The finger is held before the hit, and the ball is only expected to move left once
            // it is lifted.
            player.Run("down 1 1600 540");
            Hit(player, 8.3f);
            Assert.Equal(new[] { "5", "4" }, new[] { TextOf("LivesLeftText"), TextOf("LivesRightText") });
            Assert.Equal(new Vector3(6.5f, 0, 0), Named("Ball").transform.position);
            Assert.Equal(8f, Named("Ball").GetComponent<VersusBallController>().maxSpeed);
            player.Run("up 1");
            player.Run("wait 0.1");
            Assert.True(Named("Ball").GetComponent<Rigidbody2D>().velocity.x < 0);

            Hit(player, -8.3f);
            Assert.Equal(new[] { "4", "4" }, new[] { TextOf("LivesLeftText"), TextOf("LivesRightText") });
            // The A key relaunches the ball from the left side, sending it right.
            player.Run("key A");
            player.Run("wait 0.1");
            Assert.True(Named("Ball").GetComponent<Rigidbody2D>().velocity.x > 0);
        }

        [Fact]
        public void LastLifeEndsTheMatchWithTheWinnerInTheStoredLanguage()
        {
            Player player = Match();
            // One life remains, so a single hit on the left ends the match.
            VersusWarGameManager.gameManager.livesLeft = 1;
            Hit(player, -8.3f);
            Assert.Equal("Player 2 wins!", TextOf("GameOverText"));
            Assert.Contains("[ad] interstitial", output.ToString());
            Assert.Equal(0, Time.timeScale);
            player.Run("press RetryButton");
            player.Run("frames 2");
            Assert.Equal("5", TextOf("LivesLeftText"));

            // The Italian match checks that the game-over text follows the stored language.
            player = Match("it");
            VersusWarGameManager.gameManager.livesRight = 1;
            Hit(player, 8.3f);
            Assert.Equal("Giocatore 1 vince!", TextOf("GameOverText"));
            player.Run("press MenuButton");
            player.Run("frames 1");
            Assert.Equal("Main Menu", HostHooks.ActiveScene);
        }
    }
}
