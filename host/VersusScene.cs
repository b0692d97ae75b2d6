// Two players, one ball: each moves the pad on their half, the one who runs out of lives loses.
using UnityEngine;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
    public static partial class Scenes
    {
        static void Versus()
        {
            Obj("GameControl").AddComponent<GameControl>();
            Obj("AdMobUtilities").AddComponent<AdMobUtilities>();
            Camera camera = MainCamera();
            camera.gameObject.AddComponent<ControllingCameraAspectScript>();
            GameAudioManager fx = Effects();
            Transform canvas = Panel("Canvas", null).transform;
            TextAnimator livesLeft = Add<TextAnimator>("LivesLeftText", canvas, -6, 4.5f);
            TextAnimator livesRight = Add<TextAnimator>("LivesRightText", canvas, 6, 4.5f);

            GameObject state = Obj("VersusStateManager");
            VersusStateManager states = state.AddComponent<VersusStateManager>();
            states.FX = fx;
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
            GameObject leftPad = Pad("LeftPad", -7.5f, out Rigidbody2D leftBody);
            GameObject rightPad = Pad("RightPad", 7.5f, out Rigidbody2D rightBody);
            VersusBallController ball = Ball<VersusBallController>(fx, leftPad, rightPad, leftBorder, rightBorder);

            VersusMoveWithTouch left = leftPad.AddComponent<VersusMoveWithTouch>(), right = rightPad.AddComponent<VersusMoveWithTouch>();
            foreach (VersusMoveWithTouch pad in new[] { left, right })
            {
                bool isLeft = pad == left;
                pad.main = camera;
                pad.MaxY = 4;
                pad.leftTouchX = isLeft ? -8.9f : 0;
                pad.rightTouchX = isLeft ? 0 : 8.9f;
                pad.scaleUp = pad.gameObject.AddComponent<ImpulseScaleUp>();
                pad.LauncherWithTouch = pad.gameObject.AddComponent<BallLauncherWithTouch>();
                pad.LauncherWithTouch.Ball = ball;
                pad.LauncherWithTouch.LaunchDirection = isLeft ? 1 : -1;
                VersusBallLauncherWithKeyboard keyboard = Obj(isLeft ? "LeftKeyboard" : "RightKeyboard").AddComponent<VersusBallLauncherWithKeyboard>();
                keyboard.Ball = ball;
                keyboard.LaunchKey = isLeft ? KeyCode.A : KeyCode.L;
                keyboard.LaunchDirection = isLeft ? 1 : -1;
            }
            VersusFingerManager fingers = Obj("VersusFingerManager").AddComponent<VersusFingerManager>();
            fingers.Left = left;
            fingers.Right = right;

            VersusStartingBall tapToStart = Label("TapToStart", canvas, "Tap to start").gameObject.AddComponent<VersusStartingBall>();
            tapToStart.stateManager = states;
            states.StartingGameObjects = new[] { tapToStart.gameObject };

            Button pauseButton = Button("PauseButton", canvas, states.pause, 0, 4.5f);
            GameObject pausePanel = Panel("PausePanel", canvas, false);
            Label("PausedText", pausePanel.transform, "Paused", 0, 1);
            Button("ResumeButton", pausePanel.transform, states.run, 0, 0);
            Button menuButton = Button("MenuButton", pausePanel.transform, null, 0, -1);
            menuButton.onClick.AddListener(Loader(menuButton.gameObject, "Main Menu").Load);
            states.RunningGameObjects = new[] { pauseButton.gameObject };
            states.PauseGameObjects = new[] { pausePanel };
            pauseButton.gameObject.SetActive(false);

            GameObject gameOverPanel = Panel("GameOverPanel", canvas, false);
            states.PlayerNameText = Label("WinnerText", gameOverPanel.transform, "", 0, 1);
            Button retry = Button("RetryButton", gameOverPanel.transform, null, -1, 0);
            retry.onClick.AddListener(Loader(retry.gameObject, LoadLevel.RELOAD_SCENE).Load);
            Button toMenu = Button("MenuButton", gameOverPanel.transform, null, 1, 0);
            toMenu.onClick.AddListener(Loader(toMenu.gameObject, "Main Menu").Load);
            states.GameOverGameObjects = new[] { gameOverPanel };
        }
    }
}
