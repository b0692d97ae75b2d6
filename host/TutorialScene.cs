// The tutorial: a chain of TutorialEvents, each a step with its dialogue, from the pads to the bomb,
// then back to the main menu.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// Each step is created inactive. Only PadsStep is switched on below; the other steps are
        /// reached through the Next links. Anything parented to a step stays inactive in the
        /// hierarchy until that step's object is activated.
        /// </summary>
        static TutorialEvent Step(string name, Transform parent)
        {
            GameObject step = Obj(name, parent);
            step.SetActive(false);
            return step.AddComponent<TutorialEvent>();
        }

        /// <summary>
        /// Puts a Dialogue named Coach under the step with the given keys. The manager starts it
        /// each time the step raises its OnEnable event, so every step built with this opens its
        /// own dialogue on entry.
        /// </summary>
        static Dialogue Lines(DialogueManager manager, TutorialEvent step, params string[] keys)
        {
            Dialogue dialogue = Obj("Coach", step.transform).AddComponent<Dialogue>();
            dialogue.sentences = keys;
            step.OnEnable.AddListener(() => manager.StartDialogue(dialogue));
            return dialogue;
        }

        /// <summary>
        /// Builds the shared objects first, then the steps, then wires each step's dialogue and the
        /// game event that moves it on. Listeners on one UnityEvent run in the order added, so
        /// EndDialogue always runs before nextEvent.
        /// </summary>
        static void Tutorial()
        {
            Obj("GameControl").AddComponent<GameControl>();
            Obj("AdMobUtilities").AddComponent<AdMobUtilities>();
            Camera camera = MainCamera();
            GameAudioManager fx = Effects(false);
            TutorialAudio tutorialAudio = Source("TutorialAudio").gameObject.AddComponent<TutorialAudio>();
            tutorialAudio.Music = new AudioClip("tutorial_music");
            tutorialAudio.Siren = new AudioClip("siren");
            Transform canvas = Panel("Canvas", null).transform;
            GameManager manager = Hud(canvas, fx);

            // The pads sit at x = ±7.5, and the ball is given both pads and both borders, the same
            // layout the Versus scene builds.
            Field(out GameObject leftBorder, out GameObject rightBorder);
            GameObject leftPad = Pad("LeftPad", -7.5f);
            GameObject rightPad = Pad("RightPad", 7.5f);
            BallController ball = Ball<BallController>(leftPad, rightPad, leftBorder, rightBorder);
            GameObject ballObject = ball.gameObject;
            // TutorialBall sits next to the controller; its sleep and wakeUp handlers are hooked
            // to the pads step and the ball step below.
            TutorialBall tutorialBall = ballObject.AddComponent<TutorialBall>();
            manager.ball = ball;
            // PlayTheBall is shared by the miss zones, the ball step and the target: reset runs on
            // a miss and on entering the ball step, and collide runs on a hit.
            OnNextTutorialPlayTheBall playTheBall = Obj("PlayTheBall").AddComponent<OnNextTutorialPlayTheBall>();
            playTheBall.ball = ballObject;
            foreach (float x in new[] { -8.5f, 8.5f })
            {
                // The miss zones stand at x = ±8.5, just behind the pads at ±7.5, 0.4 wide and 12
                // tall. Only the ball's collider counts, so a ball that gets past a pad is reset.
                TutorialOnTriggerEnter2D miss = Solid<BoxCollider2D>(x < 0 ? "LeftMissZone" : "RightMissZone", x, 0, 0.4f, 12, "Untagged").gameObject.AddComponent<TutorialOnTriggerEnter2D>();
                miss.GetComponent<Collider2D>().isTrigger = true;
                miss.otherCollider = ballObject.GetComponent<Collider2D>();
                miss.OnTriggerEnter.AddListener(playTheBall.reset);
            }

            // Both pads share the camera and a MaxY of 4. Only the outer touch bound is set here
            // (-8.9 on the left, 8.9 on the right), unlike Versus, which also sets the inner bound
            // at 0.
            MoveWithTouch left = leftPad.AddComponent<MoveWithTouch>(), right = rightPad.AddComponent<MoveWithTouch>();
            foreach (MoveWithTouch pad in new[] { left, right })
            {
                pad.main = camera;
                pad.MaxY = 4;
            }
            left.leftTouchX = -8.9f;
            right.rightTouchX = 8.9f;

            GameObject areas = Obj("TouchAreas");
            StartingTutorialManager colours = areas.AddComponent<StartingTutorialManager>();
            // The colour goes from white at alpha 0.2 to alpha 0.6, and start and end span y = -2
            // to 2.
            colours.startingColor = new Color(1, 1, 1, 0.2f);
            colours.lastColor = new Color(1, 1, 1, 0.6f);
            colours.start = new Vector2(0, -2);
            colours.end = new Vector2(0, 2);
            colours.restartingDuration = 1;
            // The areas stand at x = ±4.45, the middle of each half between 0 and ±8.9: (0 + 8.9)
            // / 2 = 4.45. Each MyColorManager refers back to the shared StartingTutorialManager.
            foreach (float x in new[] { -4.45f, 4.45f })
                Obj(x < 0 ? "LeftArea" : "RightArea", areas.transform, x, 0).AddComponent<MyColorManager>().tutorialManager = colours;
            colours.touchSymbolLeft = Obj("TouchSymbolLeft", areas.transform, -4.45f, 0).transform;
            colours.touchSymbolRight = Obj("TouchSymbolRight", areas.transform, 4.45f, 0).transform;
            // The whole area group starts hidden, and padStep receives it below.
            areas.SetActive(false);
            OnNextTutorialPad padStep = Obj("PadStep").AddComponent<OnNextTutorialPad>();
            padStep.areas = areas;
            padStep.glowLeft = Picture("GlowLeft", canvas, "glow", -7.5f, 0).gameObject;
            padStep.glowRight = Picture("GlowRight", canvas, "glow", 7.5f, 0).gameObject;
            padStep.textLeft = Label("LeftAreaText", canvas, "Left pad", -4.45f, -3);
            padStep.textRight = Label("RightAreaText", canvas, "Right pad", 4.45f, -3);
            padStep.arrowLeft = Picture("ArrowLeft", canvas, "arrow", -4.45f, 1).gameObject;
            padStep.arrowRight = Picture("ArrowRight", canvas, "arrow", 4.45f, 1).gameObject;
            padStep.arrowRight2 = Picture("ArrowRight2", canvas, "arrow", 4.45f, -1).gameObject;
            // The glows sit on the pads at ±7.5 and the arrows over the areas. The five images are
            // deactivated, while the two labels stay active with only their Text component
            // disabled.
            foreach (GameObject g in new[] { padStep.glowLeft, padStep.glowRight, padStep.arrowLeft, padStep.arrowRight, padStep.arrowRight2 }) g.SetActive(false);
            padStep.textLeft.enabled = padStep.textRight.enabled = false;

            GameObject box = Panel("DialogueBox", canvas);
            DialogueManager dialogues = Obj("DialogueManager").AddComponent<DialogueManager>();
            dialogues.animator = box.AddComponent<Animator>();
            dialogues.nameText = Label("DialogueName", box.transform, "", 0, -2.5f);
            dialogues.dialogueText = Label("DialogueText", box.transform, "", 0, -3.2f);
            // The next button gets no click action here (null); DialogueManager holds it as
            // nextDialogueButton.
            dialogues.nextDialogueButton = Button("NextButton", box.transform, null, 6, -3.5f);
            // Every next press reaches padStep.OnNext for the whole tutorial, not only during the
            // pads step.
            dialogues.OnNext.AddListener(padStep.OnNext);
            OnNext afterDialogue = Obj("OnNext").AddComponent<OnNext>();
            // The eight slots match the eight dialogues in step order: pads 0, ball 1, army 2,
            // siren 3, bomb 4, click 5, hold 6, end 7. Only 0, 3 and 7 get listeners; the other
            // dialogues are closed by EndDialogue from a game event. Each slot needs its own
            // UnityEvent because a new array holds nulls.
            afterDialogue.events = new UnityEvent[8];
            for (int i = 0; i < 8; i++) afterDialogue.events[i] = new UnityEvent();
            dialogues.OnEnd.AddListener(afterDialogue.onNext);

            TutorialManager tutorialManager = Obj("TutorialManager").AddComponent<TutorialManager>();
            TutorialStateManager pauses = Obj("TutorialStateManager").AddComponent<TutorialStateManager>();
            pauses.animators = new[] { dialogues.animator };
            // The pause and resume buttons share the spot (8, 4.5). Each SwapPause hides the
            // button that was clicked and shows the other, and resume starts hidden, so only one
            // is visible.
            Button pauseButton = Button("PauseButton", canvas, pauses.pause, 8, 4.5f);
            Button resumeButton = Button("ResumeButton", canvas, pauses.run, 8, 4.5f);
            SwapPause toPaused = pauseButton.gameObject.AddComponent<SwapPause>(), toRunning = resumeButton.gameObject.AddComponent<SwapPause>();
            toPaused.ViewsToDisable = toRunning.ViewsToEnable = new[] { pauseButton.gameObject };
            toPaused.ViewsToEnable = toRunning.ViewsToDisable = new[] { resumeButton.gameObject };
            pauseButton.onClick.AddListener(toPaused.Swap);
            resumeButton.onClick.AddListener(toRunning.Swap);
            resumeButton.gameObject.SetActive(false);

            Transform steps = Obj("Steps").transform;
            // The steps run pads, ball, army, wait, siren, bomb, click, hold and end through the
            // Next links; end has no Next.
            TutorialEvent pads = Step("PadsStep", steps), ballStep = Step("BallStep", steps), army = Step("ArmyStep", steps),
                wait = Step("WaitStep", steps), sirenStep = Step("SirenStep", steps), bombStep = Step("BombStep", steps),
                click = Step("ClickStep", steps), hold = Step("HoldStep", steps), end = Step("EndStep", steps);
            pads.Next = ballStep; ballStep.Next = army; army.Next = wait; wait.Next = sirenStep; sirenStep.Next = bombStep;
            bombStep.Next = click; click.Next = hold; hold.Next = end;
            // Only PadsStep carries TutorialStartOnAwake and is activated; every other step stays
            // inactive until reached.
            pads.gameObject.AddComponent<TutorialStartOnAwake>();
            pads.gameObject.SetActive(true);

            // Pads: the sentences reveal the touch areas step by step; the last switches the fingers on.
            pads.OnEnable.AddListener(tutorialBall.sleep);
            pads.OnEnable.AddListener(() => tutorialAudio.PlayMusic());
            Lines(dialogues, pads, "tut_welcome", "tut_areas", "tut_slide", "tut_try");
            // Closing the pads dialogue first runs padStep.OnEnd, then moves on to the next step.
            afterDialogue.events[0].AddListener(padStep.OnEnd);
            afterDialogue.events[0].AddListener(() => pads.nextEvent());

            // The ball: it wakes up at its start and the step ends when it hits the target.
            ballStep.OnEnable.AddListener(playTheBall.reset);
            ballStep.OnEnable.AddListener(tutorialBall.wakeUp);
            Lines(dialogues, ballStep, "tut_ball");
            // The target at (-3, 0) is 0.5 by 1.5 and is parented to the ball step, so it is
            // active only during that step. Only the ball object triggers collide.
            OnCollision2D target = Solid<BoxCollider2D>("BallTarget", -3, 0, 0.5f, 1.5f, "Untagged").gameObject.AddComponent<OnCollision2D>();
            target.transform.SetParent(ballStep.transform);
            target.otherObject = ballObject;
            target.OnCollision.AddListener(playTheBall.collide);
            // The ball dialogue is closed by code here, before the step moves on.
            playTheBall.OnCollision.AddListener(dialogues.EndDialogue);
            playTheBall.OnCollision.AddListener(() => ballStep.nextEvent());

            // The army: the step ends once every enemy is gone.
            GameObject explosion = Explosion();
            Lines(dialogues, army, "tut_army");
            // There are three enemies, all tagged Enemy and placed under the army step: a grunt at
            // (-2, 0) counted as WANDERER through DestroyScript, a trigger box at (3, 0) and a
            // lazy one at (0, 3.5). The last two use RawDestroyScript, and all three share one
            // explosion.
            GameObject grunt = Solid<CircleCollider2D>("Grunt", -2, 0, 0, 0, "Enemy").gameObject;
            grunt.transform.SetParent(army.transform);
            DestroyScript gruntDeath = grunt.AddComponent<DestroyScript>();
            gruntDeath.MyType = EnemyType.WANDERER;
            gruntDeath.ExplosionPrefab = explosion;
            grunt.AddComponent<EnemyController>().destroyScript = gruntDeath;
            GameObject threequarter = Solid<BoxCollider2D>("Threequarter", 3, 0, 0.6f, 0.6f, "Enemy").gameObject;
            threequarter.transform.SetParent(army.transform);
            threequarter.GetComponent<Collider2D>().isTrigger = true;
            RawDestroyScript threequarterDeath = threequarter.AddComponent<RawDestroyScript>();
            threequarterDeath.ExplosionPrefab = explosion;
            threequarter.AddComponent<ThreequarterEnemyController>().destroyScript = threequarterDeath;
            GameObject lazy = Solid<CircleCollider2D>("Lazy", 0, 3.5f, 0, 0, "Enemy").gameObject;
            lazy.transform.SetParent(army.transform);
            Rigidbody2D lazyBody = lazy.AddComponent<Rigidbody2D>();
            // A mass of 0.02 with a drag of 3 makes the lazy enemy light and quick to slow down.
            lazyBody.mass = 0.02f;
            lazyBody.drag = 3;
            RawDestroyScript lazyDeath = lazy.AddComponent<RawDestroyScript>();
            lazyDeath.ExplosionPrefab = explosion;
            lazy.AddComponent<LazyEnemyController>().destroyScript = lazyDeath;
            LazyKillerField();
            // The watcher on the army step checks these three objects. Once all are gone, it
            // closes the dialogue and moves on with nextEvent(1f), the same call the bomb step
            // uses.
            TutorialOnArmyDestroyed armyWatch = army.gameObject.AddComponent<TutorialOnArmyDestroyed>();
            armyWatch.children = new[] { grunt, threequarter, lazy };
            armyWatch.OnAllDestroyed.AddListener(dialogues.EndDialogue);
            armyWatch.OnAllDestroyed.AddListener(() => army.nextEvent(1f));

            // The wait step has no dialogue, which is why the slot indices skip it; enabling it
            // starts WaitAndGo with 1.5 seconds.
            TutorialWait pause = wait.gameObject.AddComponent<TutorialWait>();
            pause.waitTime = 1.5f;
            wait.OnEnable.AddListener(pause.WaitAndGo);

            // The siren blinks and sounds until its dialogue is closed.
            Siren siren = Obj("Siren").AddComponent<Siren>();
            // The red filter sits on the canvas and starts hidden, and Siren gets the tutorial
            // audio.
            siren.filter = Picture("SirenFilter", canvas, "red_filter").gameObject;
            siren.filter.SetActive(false);
            siren.audio = tutorialAudio;
            sirenStep.OnEnable.AddListener(siren.turnOn);
            Lines(dialogues, sirenStep, "tut_siren");
            // Slot 3 is the siren dialogue: closing it turns the siren off before moving on.
            afterDialogue.events[3].AddListener(siren.turnOff);
            afterDialogue.events[3].AddListener(() => sirenStep.nextEvent());

            // The bomb: one is given, and the step ends once it is thrown on the field.
            TutorialBombLauncher giveBomb = bombStep.gameObject.AddComponent<TutorialBombLauncher>();
            // Entering the bomb step gives one bomb through the launcher assigned below.
            bombStep.OnEnable.AddListener(() => giveBomb.addBomb());
            Lines(dialogues, bombStep, "tut_bomb");
            // The bomb field uses both pads and the HUD's state manager. It is parented to the
            // bomb step, so it is active only there.
            BombLauncher launcher = BombField(camera, left, right, manager.stateManager, fx);
            launcher.transform.SetParent(bombStep.transform);
            giveBomb.bombLauncher = launcher;
            launcher.OnBombLaunch.AddListener(dialogues.EndDialogue);
            launcher.OnBombLaunch.AddListener(() => bombStep.nextEvent(1f));
            // After the bomb field, so that a touch on the field throws before a pad takes its finger.
            FingerManager fingers = Obj("FingerManager").AddComponent<FingerManager>();
            fingers.Left = left;
            fingers.Right = right;
            // The finger manager starts disabled and is handed to padStep.
            fingers.enabled = false;
            padStep.fingerManager = fingers;

            // The star: a click, then a hold on it.
            Collider2D star = Solid<BoxCollider2D>("Star", 0, 2, 1, 1, "Untagged");
            star.isTrigger = true;
            star.gameObject.layer = 10;
            GetClick getClick = click.gameObject.AddComponent<GetClick>();
            GetHold getHold = hold.gameObject.AddComponent<GetHold>();
            // The click and hold detectors are set up alike: same collider, same layer mask, and
            // both unscaledTime and pauseOnDisable on.
            getClick.coll = getHold.coll = star;
            getClick.layer = getHold.layer = 1 << 10;
            getClick.unscaledTime = getHold.unscaledTime = getClick.pauseOnDisable = getHold.pauseOnDisable = true;
            Lines(dialogues, click, "tut_click");
            // Each star step closes its dialogue by code and moves on, so slots 5 and 6 stay
            // empty.
            getClick.OnClick.AddListener(dialogues.EndDialogue);
            getClick.OnClick.AddListener(() => click.nextEvent());
            Lines(dialogues, hold, "tut_hold");
            getHold.OnHold.AddListener(dialogues.EndDialogue);
            getHold.OnHold.AddListener(() => hold.nextEvent());

            // The end: one last phase, then the menu.
            TutorialPhase phases = end.gameObject.AddComponent<TutorialPhase>();
            // The end step has a single phase whose OnStart opens the goodbye dialogue. It is
            // built by hand instead of with Lines, so the dialogue starts from the phase rather
            // than from the step's OnEnable.
            var last = new TutorialPhase.Phase { OnStart = new UnityEvent(), OnEnd = new UnityEvent() };
            Dialogue goodbye = Obj("Coach", end.transform).AddComponent<Dialogue>();
            goodbye.sentences = new[] { "tut_end" };
            last.OnStart.AddListener(() => dialogues.StartDialogue(goodbye));
            phases.phases.Add(last);
            // phases.next is called twice: once when the end step is enabled, starting the single
            // phase, and once when the goodbye dialogue closes in slot 7. The second call follows
            // the only phase, and OnEnd then calls endTutorial.
            end.OnEnable.AddListener(phases.next);
            afterDialogue.events[7].AddListener(phases.next);
            phases.OnEnd.AddListener(() => tutorialManager.endTutorial());
        }
    }
}
