// The one-player match: ball, pads, spawners of enemies and pick-ups, bombs, pause, last chance and
// game over.
using UnityEngine;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// Creates an unparented object at (x, y) with the tag and a collider of type T. Only a
        /// BoxCollider2D is sized from w and h, so callers that want circles pass 0 for both and
        /// set the radius afterwards.
        /// </summary>
        static T Solid<T>(string name, float x, float y, float w, float h, string tag) where T : Collider2D
        {
            GameObject go = Obj(name, null, x, y);
            go.tag = tag;
            T collider = go.AddComponent<T>();
            if (collider is BoxCollider2D box) box.size = new Vector2(w, h);
            return collider;
        }

        /// <summary>Borders that lose a life at the sides, walls at the top and bottom.</summary>
        static void Field(out GameObject leftBorder, out GameObject rightBorder)
        {
            // The side borders at x ±9.4 are 1 wide and 12 tall and carry the "Lose Field" tag;
            // the ball receives both below. The walls at y ±5.75 are 20 wide, 1 tall and untagged,
            // so their inner edges lie at y ±5.25.
            leftBorder = Solid<BoxCollider2D>("LeftBorder", -9.4f, 0, 1, 12, "Lose Field").gameObject;
            rightBorder = Solid<BoxCollider2D>("RightBorder", 9.4f, 0, 1, 12, "Lose Field").gameObject;
            Solid<BoxCollider2D>("TopWall", 0, 5.75f, 20, 1, "Untagged");
            Solid<BoxCollider2D>("BottomWall", 0, -5.75f, 20, 1, "Untagged");
        }

        static GameObject Pad(string name, float x)
        {
            // A pad is a 0.4 by 2 box tagged "Pad". The kinematic body lets the pad be moved by
            // code without collisions pushing it.
            GameObject pad = Solid<BoxCollider2D>(name, x, 0, 0.4f, 2, "Pad").gameObject;
            pad.AddComponent<Rigidbody2D>().isKinematic = true;
            return pad;
        }

        /// <summary>
        /// Builds the ball as a "Bullet"-tagged circle with its own body, adds the controller T,
        /// and hands it the pads, borders, joint and a max speed of 8. The controller is returned
        /// as T so that Game can wire its events.
        /// </summary>
        static T Ball<T>(GameObject leftPad, GameObject rightPad, GameObject leftBorder, GameObject rightBorder) where T : BallController
        {
            GameObject ballObject = Solid<CircleCollider2D>("Ball", 0, 0, 0, 0, "Bullet").gameObject;
            ballObject.layer = 9;
            ((CircleCollider2D)ballObject.GetComponent<Collider2D>()).radius = 0.25f;
            ballObject.AddComponent<Rigidbody2D>();
            T ball = ballObject.AddComponent<T>();
            ball.maxSpeed = 8;
            // The FixedJoint2D is added to the ball's own object and only stored on the controller
            // here.
            ball.joint = ballObject.AddComponent<FixedJoint2D>();
            ball.LeftPad = leftPad;
            ball.RightPad = rightPad;
            ball.LeftBorder = leftBorder;
            ball.RightBorder = rightBorder;
            // AntiBug is a trigger 30 wide and 4 tall, centred at y -9, so it spans y -11 to -7.
            // That is wholly below the bottom wall, whose lower edge is at -6.25.
            ball.AntiBug = Solid<BoxCollider2D>("AntiBug", 0, -9, 30, 4, "Untagged");
            ball.AntiBug.isTrigger = true;
            // Only an AcceleratingBallController gets a SpeedUp, and that SpeedUp is handed the
            // same controller back.
            if (ball is AcceleratingBallController accelerating) ballObject.AddComponent<SpeedUp>().ball = accelerating;
            return ball;
        }

        /// <summary>The pause panel, with resume and menu buttons.</summary>
        static GameObject PausePanel(Transform canvas, UnityEngine.Events.UnityAction resume)
        {
            // The panel starts inactive.
            GameObject pausePanel = Panel("PausePanel", canvas, false);
            Label("PausedText", pausePanel.transform, "Paused", 0, 1);
            Button("ResumeButton", pausePanel.transform, resume, 0, 0);
            Button menuButton = Button("MenuButton", pausePanel.transform, null, 0, -1);
            // The button is built without a listener, so the LoadLevel added to its own object can
            // be created first and its Load then wired to "Main Menu".
            menuButton.onClick.AddListener(Loader(menuButton.gameObject, "Main Menu").Load);
            return pausePanel;
        }

        /// <summary>The game over panel, with retry and menu buttons.</summary>
        static GameObject GameOverPanel(Transform canvas, out Text title)
        {
            GameObject gameOverPanel = Panel("GameOverPanel", canvas, false);
            // The title is passed out so that the caller can keep the label.
            title = Label("GameOverText", gameOverPanel.transform, "Game over", 0, 1);
            Button retry = Button("RetryButton", gameOverPanel.transform, null, -1, 0);
            // Retry uses LoadLevel.RELOAD_SCENE, and it sits at x -1 with the menu button at x 1.
            retry.onClick.AddListener(Loader(retry.gameObject, LoadLevel.RELOAD_SCENE).Load);
            Button toMenu = Button("MenuButton", gameOverPanel.transform, null, 1, 0);
            toMenu.onClick.AddListener(Loader(toMenu.gameObject, "Main Menu").Load);
            return gameOverPanel;
        }

        /// <summary>The HUD texts, then the GameManager that writes to them and its StateManager.</summary>
        static GameManager Hud(Transform canvas, GameAudioManager fx)
        {
            // Lives, coins and kills run along y 4.5 on the canvas, and the bombs text sits at the
            // lower left.
            TextAnimator lives = Add<TextAnimator>("LivesText", canvas, -6, 4.5f);
            TextAnimator coins = Add<TextAnimator>("CoinsText", canvas, -3, 4.5f);
            TextAnimator bombs = Add<TextAnimator>("BombsText", canvas, -7, -4);
            KilledCounterText kills = Add<KilledCounterText>("KillsText", canvas, 6, 4.5f);
            GameManager manager = Obj("GameManager").AddComponent<GameManager>();
            manager.LivesTextArea = lives;
            manager.CoinsTextArea = coins;
            manager.BombsTextArea = bombs;
            manager.killedCounterTextArea = kills;
            // The StateManager lives on its own object and shares the audio manager; Game reads it
            // back through manager.stateManager.
            manager.stateManager = Obj("StateManager").AddComponent<StateManager>();
            manager.stateManager.FX = fx;
            return manager;
        }

        /// <summary>The field where a tap throws a bomb, and the bomb it throws.</summary>
        static BombLauncher BombField(Camera camera, MoveWithTouch left, MoveWithTouch right, StateManager states, GameAudioManager fx)
        {
            // The bomb is a trigger circle of radius 2 on a kinematic body that destroys itself
            // after 0.5 s. The object is passed to HostHooks.MakePrefab, and the launcher keeps
            // the result.
            GameObject bomb = Solid<CircleCollider2D>("Bomb", 0, 0, 0, 0, "Untagged").gameObject;
            ((CircleCollider2D)bomb.GetComponent<Collider2D>()).radius = 2;
            bomb.GetComponent<Collider2D>().isTrigger = true;
            bomb.AddComponent<Rigidbody2D>().isKinematic = true;
            bomb.AddComponent<BombExplosion>();
            bomb.AddComponent<TimedSelfDestruct>().lifeTime = 0.5f;
            // The tap field is a 12 by 8 trigger box at the origin, covering x -6 to 6 and y -4 to
            // 4. That keeps it inside the pads at x ±7.5.
            BombLauncher launcher = Solid<BoxCollider2D>("BombField", 0, 0, 12, 8, "Untagged").gameObject.AddComponent<BombLauncher>();
            launcher.GetComponent<Collider2D>().isTrigger = true;
            launcher.main = camera;
            launcher.BombPrefab = HostHooks.MakePrefab(bomb);
            launcher.MoveWithTouchLeft = left;
            launcher.MoverWithTouchRight = right;
            launcher.state = states;
            launcher.FX = fx;
            return launcher;
        }

        /// <summary>
        /// The particles object is made into a prefab first, so that the explosion object can
        /// reference it through OnAwakeParticles. The explosion removes itself after 1 s, and its
        /// prefab is what gets returned.
        /// </summary>
        static GameObject Explosion()
        {
            GameObject particles = Obj("Particles");
            particles.AddComponent<ParticleSystem>();
            particles.AddComponent<UnscaledTimeParticle>();
            GameObject explosion = Obj("Explosion");
            explosion.AddComponent<OnAwakeParticles>().ParticlesPrefab = HostHooks.MakePrefab(particles);
            explosion.AddComponent<TimedSelfDestruct>().lifeTime = 1;
            return HostHooks.MakePrefab(explosion);
        }

        static GameObject Enemy(string name, EnemyType type, GameObject explosion, bool wanders)
        {
            // Every enemy is a circle of radius 0.4 tagged "Enemy", with PutMeInPool.
            GameObject enemy = Solid<CircleCollider2D>(name, 0, 0, 0, 0, "Enemy").gameObject;
            ((CircleCollider2D)enemy.GetComponent<Collider2D>()).radius = 0.4f;
            // Light, so that the ball keeps its course through what it hits.
            enemy.AddComponent<Rigidbody2D>().mass = 0.02f;
            enemy.AddComponent<PutMeInPool>();
            // A threequarter dies through its own CachedDestroyScript (see Game).
            if (type == EnemyType.THREEQUARTER) return HostHooks.MakePrefab(enemy);
            DestroyScript destroy = enemy.AddComponent<DestroyScript>();
            destroy.MyType = type;
            destroy.ExplosionPrefab = explosion;
            // Only wandering enemies get WanderWithPool, which changes direction every 1 s, plus a
            // PoolEnemyController that shares the DestroyScript and an OrientToDirection that
            // looks right and flips on Y.
            if (wanders)
            {
                enemy.AddComponent<WanderWithPool>().directionChangeInterval = 1;
                enemy.AddComponent<PoolEnemyController>().destroyScript = destroy;
                OrientToDirection orient = enemy.AddComponent<OrientToDirection>();
                orient.lookAxis = Enums.Directions.Right;
                orient.FlipOnY = true;
            }
            return HostHooks.MakePrefab(enemy);
        }

        /// <summary>
        /// The BoxCollider2D is read with GetComponent and never added here, so the object must
        /// already carry one once T is added. Its w by h area is centred at local (x, y), and each
        /// pool starts with 2 objects.
        /// </summary>
        static T Spawner<T>(string name, Transform parent, GameObject prefab, float x, float y, float w, float h, float interval) where T : AutoObjectSpawnerWithPool
        {
            T spawner = Obj(name, parent, x, y).AddComponent<T>();
            spawner.GetComponent<BoxCollider2D>().size = new Vector2(w, h);
            spawner.GetComponent<BoxCollider2D>().isTrigger = true;
            spawner.prefabToSpawn = prefab;
            spawner.spawnInterval = interval;
            spawner.initialPoolSize = 2;
            return spawner;
        }

        /// <summary>The middle of the play area between the pads, wall to wall: a lazy's dash towards the centre
        /// keeps it inside, and the ball at its first speed can knock a lazy at the centre out of it.</summary>
        static void LazyKillerField()
        {
            // The 8 by 10.5 box at the origin spans x -4 to 4 and y -5.25 to 5.25. Those y limits
            // are exactly the inner edges of the top and bottom walls.
            Solid<BoxCollider2D>("LazyKillerField", 0, 0, 8, 10.5f, "Lazy Killer Field").isTrigger = true;
        }

        static GameObject PickUp(string name, string tag, float lifeTime)
        {
            // Solid sizes only boxes, so a pick-up keeps its collider's own radius. The caller's
            // tag is what tells a coin from a bomb.
            GameObject pickUp = Solid<CircleCollider2D>(name, 0, 0, 0, 0, tag).gameObject;
            pickUp.GetComponent<Collider2D>().isTrigger = true;
            pickUp.AddComponent<Rigidbody2D>();
            // The pick-up removes itself after lifeTime seconds; both callers pass 3.
            pickUp.AddComponent<TimedSelfDestructWithPool>().lifeTime = lifeTime;
            return pickUp;
        }

        static GameAudioManager Effects(bool music = true)
        {
            // The FX source, GameAudioManager and FXManager share one object, and each game event
            // gets its own clip.
            GameAudioManager fx = Source("FX").gameObject.AddComponent<GameAudioManager>();
            fx.gameObject.AddComponent<FXManager>();
            fx.BombExplosion = new AudioClip("bomb_explosion");
            fx.GotCoin = new AudioClip("coin");
            fx.GotBomb = new AudioClip("bomb_pickup");
            fx.EnemyHit = new AudioClip("enemy_hit");
            fx.EnemyDeath = new AudioClip("enemy_death");
            fx.BallDestroyed = new AudioClip("ball_destroyed");
            fx.PadBounce = new AudioClip("pad_bounce");
            fx.GameOver = new AudioClip("game_over");
            // With music set, a second source plays "game_music" on awake under an AudioManager
            // set to MUSIC.
            if (music) Source("GameMusic", "game_music", true).gameObject.AddComponent<AudioManager>().WhichAudio = GameAudio.MUSIC;
            return fx;
        }

        /// <summary>
        /// The order of steps matters. The HUD must come first because the StateManager is reached
        /// through the GameManager. Pads and borders must exist before the ball, and the ball
        /// before the pads' launchers.
        /// </summary>
        static void Game()
        {
            Obj("GameControl").AddComponent<GameControl>();
            Obj("AdMobUtilities").AddComponent<AdMobUtilities>();
            Camera camera = MainCamera();
            camera.gameObject.AddComponent<ControllingCameraAspectScript>();
            ShakeCamera shake = camera.gameObject.AddComponent<ShakeCamera>();
            Transform canvas = Panel("Canvas", null).transform;
            shake.ImageFilter = Picture("ShakeFilter", canvas, "red_filter").gameObject;
            shake.ImageFilter.SetActive(false);
            Obj("HudCamera").AddComponent<FixedWidthCamera>();
            GameAudioManager fx = Effects();

            GameManager manager = Hud(canvas, fx);
            StateManager states = manager.stateManager;
            GameObject state = states.gameObject;
            // StartingAction is added and hooked to OnStart in one expression, and is then fetched
            // with GetComponent to set its TimeScale to 0. The running action gets 1.
            states.OnStart.AddListener(state.AddComponent<StartingAction>().Starting);
            state.GetComponent<StartingAction>().TimeScale = 0;
            RunGameAction running = state.AddComponent<RunGameAction>();
            running.TimeScale = 1;
            states.OnRun.AddListener(running.Run);
            // Pause, last chance and game over each get one action component on the StateManager's
            // object, hooked to the matching event.
            states.OnPause.AddListener(state.AddComponent<PauseGameAction>().Pause);
            states.OnLastChance.AddListener(state.AddComponent<LastChanceAction>().LastChance);
            states.OnGameOver.AddListener(state.AddComponent<GameOverAction>().GameOver);

            Field(out GameObject leftBorder, out GameObject rightBorder);
            GameObject leftPad = Pad("LeftPad", -7.5f);
            GameObject rightPad = Pad("RightPad", 7.5f);

            AcceleratingBallController ball = Ball<AcceleratingBallController>(leftPad, rightPad, leftBorder, rightBorder);
            GameObject ballObject = ball.gameObject;
            ballObject.AddComponent<PlaySounds>().FX = fx;
            // Losing a life triggers the violent shake, and hitting a monster triggers the punch.
            ball.OnLifeLost.AddListener(shake.ViolentShake);
            ball.OnMonsterHit.AddListener(shake.punch);
            manager.ball = ball;

            MoveWithTouch left = leftPad.AddComponent<MoveWithTouch>(), right = rightPad.AddComponent<MoveWithTouch>();
            // Both pads share this setup. LaunchDirection is 1 on the left pad at x -7.5 and -1 on
            // the right pad at 7.5, so the sign points toward the middle of the field.
            foreach (MoveWithTouch pad in new[] { left, right })
            {
                pad.main = camera;
                pad.MaxY = 4;
                pad.scaleUp = pad.gameObject.AddComponent<ImpulseScaleUp>();
                pad.LauncherWithTouch = pad.gameObject.AddComponent<BallLauncherWithTouch>();
                pad.LauncherWithTouch.Ball = ball;
                pad.LauncherWithTouch.LaunchDirection = pad == left ? 1 : -1;
            }
            // Each pad gets only its outer touch limit, ±8.9, which lies between the pad at ±7.5
            // and the border at ±9.4.
            left.leftTouchX = -8.9f;
            right.rightTouchX = 8.9f;
            // Space launches the same ball from the keyboard.
            BallLauncherWithKeyboard keyboard = Obj("KeyboardLauncher").AddComponent<BallLauncherWithKeyboard>();
            keyboard.Ball = ball;
            keyboard.LaunchKey = KeyCode.Space;

            GameObject explosion = Explosion();
            // The spawners' parent starts inactive and is handed to StartingBall. Fixed-interval
            // spawners pass 4 s for wanderers and 3 s for coins, while random-time spawners pass
            // 0.
            GameObject spawners = Panel("Spawners", null, false);
            // Wanderers, ghosts and threequarters spawn in an 8 by 6 area at the origin, covering
            // x -4 to 4 and y -3 to 3.
            Spawner<AutoObjectSpawnerWithPool>("WandererSpawner", spawners.transform, Enemy("Wanderer", EnemyType.WANDERER, explosion, true), 0, 0, 8, 6, 4);
            GameObject ghost = Enemy("Ghost", EnemyType.GHOST, explosion, true);
            ghost.AddComponent<EnemyGhostController>();
            Spawner<AutoObjectRandomTimeSpawner>("GhostSpawner", spawners.transform, ghost, 0, 0, 8, 6, 0);
            GameObject lazy = Enemy("Lazy", EnemyType.LAZY, explosion, false);
            lazy.AddComponent<PoolLazyEnemyController>().destroyScript = lazy.GetComponent<DestroyScript>();
            // Lazies spawn in a strip 10 wide and 0.6 tall centred at y 4.5, so y runs from 4.2 to
            // 4.8, just under the top wall's inner edge at 5.25.
            Spawner<AutoObjectRandomTimeSpawner>("LazySpawner", spawners.transform, lazy, 0, 4.5f, 10, 0.6f, 0);
            LazyKillerField();
            GameObject threequarter = Enemy("Threequarter", EnemyType.THREEQUARTER, explosion, false);
            // The threequarter is a kinematic trigger. Its explosion is an inactive child of its
            // own rather than the shared explosion prefab.
            threequarter.GetComponent<Collider2D>().isTrigger = true;
            threequarter.GetComponent<Rigidbody2D>().isKinematic = true;
            CachedDestroyScript cached = threequarter.AddComponent<CachedDestroyScript>();
            cached.MyType = EnemyType.THREEQUARTER;
            cached.ExplosionPrefab = Obj("ThreequarterExplosion", threequarter.transform);
            cached.ExplosionPrefab.SetActive(false);
            threequarter.AddComponent<PoolThreequarterEnemyController>().destroyScript = cached;
            Spawner<AutoObjectRandomTimeSpawner>("ThreequarterSpawner", spawners.transform, threequarter, 0, 0, 8, 6, 0);
            GameObject coin = PickUp("Coin", "Coin", 3);
            coin.AddComponent<CoinManager>().putMeInPool = coin.GetComponent<PutMeInPool>();
            // PickUp returns a plain object, so the prefab is made here. Coins spawn in a 10 by 1
            // strip at y 3.5.
            Spawner<AutoObjectSpawnerWithPool>("CoinSpawner", spawners.transform, HostHooks.MakePrefab(coin), 0, 3.5f, 10, 1, 3);
            GameObject bombPickUp = PickUp("BombPickUp", "Bomb", 3);
            bombPickUp.AddComponent<BombManager>().putMeInPool = bombPickUp.GetComponent<PutMeInPool>();
            Spawner<AutoObjectRandomTimeSpawner>("BombSpawner", spawners.transform, HostHooks.MakePrefab(bombPickUp), 0, 3.5f, 10, 1, 0);

            // The tap-to-start label is the only object in StartingGameObjects.
            StartingBall tapToStart = Label("TapToStart", canvas, "Tap to start").gameObject.AddComponent<StartingBall>();
            tapToStart.stateManager = states;
            tapToStart.SpawnerContainer = spawners;
            states.StartingGameObjects = new[] { tapToStart.gameObject };

            // The bomb button sits at the lower left. Both its click and a bomb launch call
            // arm.Toggle and hide.Toggle, so a throw reverses the arming a click set.
            Button bombButton = Button("BombButton", canvas, null, -8, -4.5f);
            SwapImage swap = bombButton.gameObject.AddComponent<SwapImage>();
            swap.First = new Sprite("bomb");
            swap.Second = new Sprite("bomb_armed");
            ArmBomb arm = bombButton.gameObject.AddComponent<ArmBomb>();
            arm.image = swap;
            arm.ArmedText = Label("BombArmedText", canvas, "Tap the field to throw", 0, -4.5f).gameObject;
            ToggleHide hide = bombButton.gameObject.AddComponent<ToggleHide>();
            bombButton.onClick.AddListener(arm.Toggle);
            bombButton.onClick.AddListener(hide.Toggle);
            left.button = bombButton.gameObject;
            BombLauncher launcher = BombField(camera, left, right, states, fx);
            launcher.OnBombLaunch.AddListener(arm.Toggle);
            launcher.OnBombLaunch.AddListener(hide.Toggle);
            // The launcher starts inactive and is the only object in hide's list.
            launcher.gameObject.SetActive(false);
            hide.ObjectsToToggle = new[] { launcher.gameObject };
            // After the bomb field, so that a touch on the field throws before a pad takes its finger.
            FingerManager fingers = Obj("FingerManager").AddComponent<FingerManager>();
            fingers.Left = left;
            fingers.Right = right;

            // The click listeners run in the order they were added: states.pause, then
            // swapPause.Swap.
            Button pauseButton = Button("PauseButton", canvas, states.pause, 8, 4.5f);
            SwapPause swapPause = pauseButton.gameObject.AddComponent<SwapPause>();
            pauseButton.onClick.AddListener(swapPause.Swap);
            // Both pads share one DoSomethingOnTouchEnded, which lives on the pause button and
            // points to it.
            left.doSomethingOnTouchEnded = right.doSomethingOnTouchEnded = pauseButton.gameObject.AddComponent<DoSomethingOnTouchEnded>();
            left.doSomethingOnTouchEnded.Button = pauseButton;
            GameObject pausePanel = PausePanel(canvas, states.run);
            swapPause.ViewsToDisable = new[] { pauseButton.gameObject };
            swapPause.ViewsToEnable = new[] { pausePanel };
            states.RunningGameObjects = new[] { pauseButton.gameObject, bombButton.gameObject };
            states.PauseGameObjects = new[] { pausePanel };
            // The running-state buttons and the armed text all start hidden.
            pauseButton.gameObject.SetActive(false);
            bombButton.gameObject.SetActive(false);
            arm.ArmedText.SetActive(false);

            GameObject lastChancePanel = Panel("LastChancePanel", canvas, false);
            Label("LastChanceText", lastChancePanel.transform, "One more life?", 0, 2);
            GameObject howTo = Panel("HowToPanel", lastChancePanel.transform, false);
            // The cost in this text is read from AdMobUtilities.CostLastChance once, when the
            // scene is built.
            Label("HowToText", howTo.transform, "Pay " + AdMobUtilities.CostLastChance + " coins for one more life", 0, 1);
            Button("PayButton", howTo.transform, states.payAndLastChanceRun, 0, 0);
            AdMobSingle adMobSingle = Obj("AdMobSingle").AddComponent<AdMobSingle>();
            adMobSingle.stateManager = states;
            adMobSingle.NoInternetToastPrefab = Toast("NoVideoToast", "No video available").gameObject;
            adMobSingle.MyCanvas = canvas.gameObject;
            // The last-chance button gets no listener from Button(), so HowToLastChance.OnClick is
            // wired once the component exists. It is given the inner how-to panel and the
            // AdMobSingle.
            HowToLastChance howToLastChance = Button("LastChanceButton", lastChancePanel.transform, null, -1, -1).gameObject.AddComponent<HowToLastChance>();
            howToLastChance.HowToPanel = howTo;
            howToLastChance.adMobSingle = adMobSingle;
            howToLastChance.GetComponent<Button>().onClick.AddListener(howToLastChance.OnClick);
            // "No thanks" calls states.lastChanceAborted directly.
            Button("NoThanksButton", lastChancePanel.transform, states.lastChanceAborted, 1, -1);
            states.LastChanceObjects = new[] { lastChancePanel };

            GameObject gameOverPanel = GameOverPanel(canvas, out Text gameOverText);
            // The game-over panel is the only object in GameOverGameObjects.
            states.GameOverGameObjects = new[] { gameOverPanel };
        }
    }
}
