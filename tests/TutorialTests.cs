/*
 * Plays the Tutorial scene: dialogue typed in the stored language, the pad step's hints, every
 * step in order up to the menu, pause, and quitting midway. It also tests DialogueManager, OnNext
 * and TutorialPhase with state set up by hand. Tutorial gives each test a fresh save and a scene
 * run for two frames. Next presses NextButton twice, because the first press completes the
 * sentence being typed and the second moves on, as the first test shows.
 */
using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;
using static Tests.World;

namespace Tests
{
    public class TutorialTests : SceneTest
    {
        readonly StringWriter output = new StringWriter();

        static string Said => Named("DialogueText").GetComponent<Text>().text;
        /// <summary>
        /// Reads the IsOpen parameter of the box's animator, which stands for whether the dialogue
        /// box is open.
        /// </summary>
        static bool BoxOpen => Named("DialogueBox").GetComponent<Animator>().GetBool("IsOpen");

        Player Tutorial()
        {
            World.NewSaveFolder();
            var player = new Player(output, "Tutorial");
            player.Run("frames 2");
            return player;
        }

        /// <summary>Completes the sentence being typed, then moves on.</summary>
        static void Next(Player player)
        {
            player.Run("press NextButton");
            player.Run("press NextButton");
        }

        [Fact]
        public void DialogueTypesInTheStoredLanguageAndNextCompletesThenAdvances()
        {
            World.NewSaveFolder();
            // The language is stored between two loads, so the second load reads it.
            new Player(output, "Tutorial");
            PlayerPrefs.SetString("language", "it");
            var player = new Player(output, "Tutorial");
            player.Run("frames 3");
            Assert.True(BoxOpen);
            // After three frames only three letters are typed; the next press completes the
            // sentence, and the one after starts the next sentence.
            Assert.Equal("Ben", Said);
            player.Run("press NextButton");
            Assert.Equal("Benvenuto! Impariamo a giocare.", Said);
            player.Run("press NextButton");
            Assert.Equal("Qu", Said);
            bool closed = false;
            // Checks at the moment OnEnd fires whether the box has already closed.
            Named("DialogueManager").GetComponent<DialogueManager>().OnEnd.AddListener(() => closed = !BoxOpen);
            for (int i = 0; i < 3; i++) Next(player);
            Assert.True(closed);
            // Ending the first dialogue moves on to the ball step, with the pads step off.
            Assert.True(Named("BallStep").activeSelf && !Named("PadsStep").activeSelf);
            Assert.StartsWith("F", Said);
        }

        [Fact]
        public void PadStepRevealsTheAreasThenLetsThePadsMove()
        {
            Player player = Tutorial();
            Assert.False(Named("TouchAreas").activeSelf);
            Next(player);
            Assert.True(Named("TouchAreas").activeSelf);
            Color before = Named("LeftArea").GetComponent<SpriteRenderer>().color;
            player.Run("wait 0.5");
            // The touch areas' alpha changes within half a second, so they fade in and out rather
            // than staying fixed.
            Assert.NotEqual(before.a, Named("LeftArea").GetComponent<SpriteRenderer>().color.a);
            Next(player);
            Assert.True(Named("ArrowLeft").activeSelf && !Named("TouchAreas").activeSelf);
            Next(player);
            Assert.True(Named("GlowLeft").activeSelf && Named("ArrowRight2").activeSelf);
            player.Run("down 1 300 540");
            player.Run("move 1 300 700");
            player.Run("frames 3");
            // A drag from y 540 to y 700 lifts the left pad above y 1.
            Assert.True(Named("LeftPad").transform.position.y > 1);
        }

        [Fact]
        public void EveryStepRunsInTurnUpToTheMenu()
        {
            Player player = Tutorial();
            for (int i = 0; i < 4; i++) Next(player);
            player.Run("press NextButton");
            // The press after the four dialogues launches the ball at (8, 0).
            Assert.Equal(new Vector2(8, 0), Named("Ball").GetComponent<Rigidbody2D>().velocity);
            player.Run("wait 2.5");
            Assert.True(Named("ArmyStep").activeSelf);
            player.Run("wait 10");
            // After ten seconds none of the army remains, yet the army step waits on the Lazy.
            Assert.DoesNotContain(HostHooks.SceneObjects, o => o.name == "Grunt" || o.name == "Threequarter");
            Assert.True(Named("ArmyStep").activeSelf);
            GameObject lazy = Named("Lazy");
            while (lazy.GetComponent<Rigidbody2D>().velocity != Vector2.zero) player.Run("frames 1");
            Named("Ball").transform.position = lazy.transform.position - new Vector3(1.5f, 0, 0);
            Named("Ball").GetComponent<Rigidbody2D>().velocity = new Vector2(8, 0);
            player.Run("wait 5.5");
            Assert.False(lazy.activeSelf);
            player.Run("wait 3");

            Assert.True(Named("SirenStep").activeSelf);
            Assert.Contains("siren", HostHooks.PlayedClips);
            bool on = Named("SirenFilter").activeSelf;
            player.Run("wait 0.5");
            // The siren filter switches on and off while the step lasts; the next Next turns it
            // off and returns to the tutorial music.
            Assert.NotEqual(on, Named("SirenFilter").activeSelf);
            Next(player);
            Assert.False(Named("SirenFilter").activeSelf);
            Assert.Equal("tutorial_music", Named("TutorialAudio").GetComponent<AudioSource>().clip.name);

            player.Run("frames 1");
            // The bomb step gives two bombs, and one tap on the field throws one.
            Assert.Equal(2, GameManager.gameManager.bombs);
            player.Run("tap 1200 300");
            Assert.Equal(1, GameManager.gameManager.bombs);
            player.Run("wait 1.1");

            player.Run("tap 100 100");
            Assert.True(Named("ClickStep").activeSelf);
            Assert.NotEqual("Click the star.", Said);
            // Tapping at 960,756 completes the click step; holding the same point for 0.1 s
            // completes the hold step.
            player.Run("tap 960 756");
            player.Run("frames 1");
            Assert.True(Named("HoldStep").activeSelf);
            Assert.StartsWith("N", Said);
            player.Run("down 1 960 756");
            player.Run("wait 0.1");
            player.Run("up 1");

            Assert.StartsWith("W", Said);
            Next(player);
            player.Run("frames 1");
            Assert.Equal("Main Menu", HostHooks.ActiveScene);
            // Finishing the last dialogue opens the menu and records the tutorial as played.
            Assert.Equal(1, PlayerPrefs.GetInt("play_tutorial"));
        }

        [Fact]
        public void PauseFreezesTimeAndTheAnimators()
        {
            Player player = Tutorial();
            player.Run("press PauseButton");
            Assert.Equal(0, Time.timeScale);
            Assert.False(Named("DialogueBox").GetComponent<Animator>().enabled);
            // A second pause made directly on the manager is undone by a single resume.
            Named("TutorialStateManager").GetComponent<TutorialStateManager>().pause();
            player.Run("press ResumeButton");
            Assert.Equal(1, Time.timeScale);
            Assert.True(Named("DialogueBox").GetComponent<Animator>().enabled);
        }

        [Fact]
        public void AQuitMidwayPlaysTheTutorialAgain()
        {
            Player player = Tutorial();
            player.Run("quit");
            // Quitting before the end leaves play_tutorial at 0, so the next launch shows the
            // tutorial again.
            Assert.Equal(0, PlayerPrefs.GetInt("play_tutorial"));
        }

        [Fact]
        public void DialogueEndsOnlyWhenDismissedByButtonAndOnNextStopsAtItsLast()
        {
            Player player = Tutorial();
            DialogueManager dialogues = Named("DialogueManager").GetComponent<DialogueManager>();
            // With dismissedByButton off, the Next presses never end the dialogue; only a direct
            // EndDialogue call closes the box.
            dialogues.dismissedByButton = false;
            for (int i = 0; i < 5; i++) Next(player);
            Assert.True(BoxOpen);
            dialogues.EndDialogue();
            Assert.False(BoxOpen);

            var onNext = new GameObject("Steps").AddComponent<OnNext>();
            int fired = 0;
            onNext.events = new[] { new UnityEvent(), new UnityEvent() };
            onNext.events[1].AddListener(() => fired++);
            // Four calls on two events fire the last event once: the calls after it do nothing.
            for (int i = 0; i < 4; i++) onNext.onNext();
            Assert.Equal(1, fired);
        }

        [Fact]
        public void PhasesEndTheOneLeftAndStartTheOneReachedEitherWay()
        {
            Tutorial();
            var tutorial = new GameObject("Phases").AddComponent<TutorialPhase>();
            var log = new System.Collections.Generic.List<string>();
            for (int n = 0; n < 2; n++)
            {
                var phase = new TutorialPhase.Phase { OnStart = new UnityEvent(), OnEnd = new UnityEvent() };
                string at = n.ToString();
                phase.OnStart.AddListener(() => log.Add("start " + at));
                phase.OnEnd.AddListener(() => log.Add("end " + at));
                tutorial.phases.Add(phase);
            }
            // Jumping from no phase starts phase 1 with no end logged; previous then ends 1 and
            // starts 0.
            tutorial.jump(1);
            tutorial.previous();
            Assert.Equal(new[] { "start 1", "end 1", "start 0" }, log);
        }
    }
}
