// Two players, one ball: each moves the pad on their half, the one who runs out of lives loses.
using UnityEngine;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// Builds the two-player match: a state manager whose state events drive actions on its own
        /// object, a war manager holding the lives labels, a field with two touch pads that each
        /// launch the ball, and one object set per state.
        /// </summary>
        static void Versus()
        {
            Obj("GameControl").AddComponent<GameControl>();
            Obj("AdMobUtilities").AddComponent<AdMobUtilities>();
            Camera camera = MainCamera();
            camera.gameObject.AddComponent<ControllingCameraAspectScript>();
            GameAudioManager fx = Effects();
            Transform canvas = Panel("Canvas", null).transform;
            // The lives labels sit at the top corners, x = ±6, and are handed to the war manager.
            TextAnimator livesLeft = Add<TextAnimator>("LivesLeftText", canvas, -6, 4.5f);
            TextAnimator livesRight = Add<TextAnimator>("LivesRightText", canvas, 6, 4.5f);

            GameObject state = Obj("VersusStateManager");
            VersusStateManager states = state.AddComponent<VersusStateManager>();
            states.FX = fx;
            // StartingAction and RunGameAction get time scale 0 and 1 for the starting and running
            // states. The pause and game-over actions are created inline on the same object.
            StartingAction starting = state.AddComponent<StartingAction>();
            starting.TimeScale = 0;
            states.OnStart.AddListener(starting.Starting);
            RunGameAction running = state.AddComponent<RunGameAction>();
            running.TimeScale = 1;
            states.OnRun.AddListener(running.Run);
            states.OnPause.AddListener(state.AddComponent<PauseGameAction>().Pause);
            states.OnGameOver.AddListener(state.AddComponent<VersusGameOverAction>().GameOver);
            VersusWarGameManager manager = Obj("VersusWarGameManager").AddComponent<VersusWarGameManager>();
            manager.LivesLeftTextArea = livesLeft;
            manager.LivesRightTextArea = livesRight;
            manager.stateManager = states;

            Field(out GameObject leftBorder, out GameObject rightBorder);
            GameObject leftPad = Pad("LeftPad", -7.5f);
            GameObject rightPad = Pad("RightPad", 7.5f);
            VersusBallController ball = Ball<VersusBallController>(leftPad, rightPad, leftBorder, rightBorder);

            // The field is split at x = 0: the left pad takes touches from -8.9 to 0, and the
            // right pad from 0 to 8.9.
            VersusMoveWithTouch left = leftPad.AddComponent<VersusMoveWithTouch>(), right = rightPad.AddComponent<VersusMoveWithTouch>();
            foreach (VersusMoveWithTouch pad in new[] { left, right })
            {
                // The left pad is recognised by reference, and every side-dependent value in the
                // loop is chosen from this flag.
                bool isLeft = pad == left;
                pad.main = camera;
                pad.MaxY = 4;
                pad.leftTouchX = isLeft ? -8.9f : 0;
                pad.rightTouchX = isLeft ? 0 : 8.9f;
                pad.scaleUp = pad.gameObject.AddComponent<ImpulseScaleUp>();
                // Each pad gets its own touch launcher for the shared ball, with direction 1 on
                // the left pad and -1 on the right, pointing across the field.
                pad.LauncherWithTouch = pad.gameObject.AddComponent<BallLauncherWithTouch>();
                pad.LauncherWithTouch.Ball = ball;
                pad.LauncherWithTouch.LaunchDirection = isLeft ? 1 : -1;
                // There is one keyboard launcher per side, key A for the left player and L for the
                // right, with the same directions as the touch launchers.
                VersusBallLauncherWithKeyboard keyboard = Obj(isLeft ? "LeftKeyboard" : "RightKeyboard").AddComponent<VersusBallLauncherWithKeyboard>();
                keyboard.Ball = ball;
                keyboard.LaunchKey = isLeft ? KeyCode.A : KeyCode.L;
                keyboard.LaunchDirection = isLeft ? 1 : -1;
            }
            // The finger manager gets both pads only after each has its touch component.
            VersusFingerManager fingers = Obj("VersusFingerManager").AddComponent<VersusFingerManager>();
            fingers.Left = left;
            fingers.Right = right;

            // The tap-to-start label is the only object of the starting state and holds the state
            // manager.
            VersusStartingBall tapToStart = Label("TapToStart", canvas, "Tap to start").gameObject.AddComponent<VersusStartingBall>();
            tapToStart.stateManager = states;
            states.StartingGameObjects = new[] { tapToStart.gameObject };

            // The pause button belongs to the running state and starts hidden; the pause panel
            // resumes through states.run.
            Button pauseButton = Button("PauseButton", canvas, states.pause, 0, 4.5f);
            GameObject pausePanel = PausePanel(canvas, states.run);
            states.RunningGameObjects = new[] { pauseButton.gameObject };
            states.PauseGameObjects = new[] { pausePanel };
            pauseButton.gameObject.SetActive(false);

            // The winner label starts empty and is given to the state manager as PlayerNameText.
            GameObject gameOverPanel = GameOverPanel(canvas, out Text winner);
            winner.text = "";
            states.PlayerNameText = winner;
            states.GameOverGameObjects = new[] { gameOverPanel };
        }
    }
}
