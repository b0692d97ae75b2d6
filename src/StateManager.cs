/*
 * Drives the game's states: each public transition calls changeState, which deactivates the object
 * group of the current state and activates the group of the new one, then fires that state's
 * UnityEvent. The first gameover goes to a last-chance state instead of game over; from there the
 * player can pay, watch an ad or abort, and the next gameover ends the match with a sound and
 * possibly an interstitial ad.
 */
using UnityEngine;
using UnityEngine.Events;

public class StateManager : MonoBehaviour {
    [Header("Audio")]
    public GameAudioManager FX;

    private GameState current = GameState.STARTING;

    private GameState previous;

    [Header("Starting")]
    public UnityEvent OnStart;
    public GameObject[] StartingGameObjects;

    [Header("Running")]
    public UnityEvent OnRun;
    public GameObject[] RunningGameObjects;

    [Header("Pause")]
    public UnityEvent OnPause;
    public GameObject[] PauseGameObjects;

    [Header("LastChance")]
    public UnityEvent OnLastChance;
    public GameObject[] LastChanceObjects;

    [Header("GameOver")]
    public UnityEvent OnGameOver;
    public GameObject[] GameOverGameObjects;

    /// <summary>
    /// True until the first gameover call, which uses it so the last chance is offered only once
    /// per match.
    /// </summary>
    private bool firstTimeGameOver;

    void Start() {
        start();
        firstTimeGameOver = true;
        // Clears the ad flag at match start so gameover can tell whether the last-chance ad was
        // watched during this match.
        AdMobUtilities.adMob.lastChanced = false;
    }

    public void pause() {
        changeState(GameState.PAUSED);
        OnPause.Invoke();
    }

    public void run() {
        changeState(GameState.RUNNING);
        OnRun.Invoke();
    }

    public void showAd() {
        AdMobUtilities.adMob.showLastChanceAd();
    }

    public void payAndLastChanceRun() {
        // The life is added and play resumes only when pay returns true; otherwise the state stays
        // as it is.
        if(GameManager.gameManager.pay(AdMobUtilities.CostLastChance)) {
            lastChanceRun();
        }
    }

    public void lastChanceRun() {
        GameManager.gameManager.addLife();
        run();
    }

    public void lastChanceAborted() {
        gameover();
    }

    public void gameover() {
        if(firstTimeGameOver) {
            changeState(GameState.LASTCHANCE);
            OnLastChance.Invoke();
            firstTimeGameOver = false;
        } else {
            changeState(GameState.GAMEOVER);

            // Only if I didn't watch the last chance ad
            if(!AdMobUtilities.adMob.lastChanced)
                AdMobUtilities.adMob.showAfterMatchInterstitial();

            FX.PlayGameOver();
            OnGameOver.Invoke();
        }
    }

    public void start() {
        changeState(GameState.STARTING);
        OnStart.Invoke();
    }

    private GameObject[] getGameObjects(GameState state) {
        switch(state) {
            case GameState.PAUSED:
                return PauseGameObjects;
            case GameState.RUNNING:
                return RunningGameObjects;
            case GameState.STARTING:
                return StartingGameObjects;
            case GameState.GAMEOVER:
                return GameOverGameObjects;
            case GameState.LASTCHANCE:
                return LastChanceObjects;
            default:
                // Any other state falls back to the running objects.
                return RunningGameObjects;
        }
    }

    private void activate(GameObject[] objects) {
        foreach(GameObject obj in objects) {
            obj.SetActive(true);
        }
    }

    private void disactivate(GameObject[] objects) {
        foreach (GameObject obj in objects) {
            obj.SetActive(false);
        }
    }

    private void activate(GameState state) {
        activate(getGameObjects(state));
    }

    private void disactivate(GameState state) {
        disactivate(getGameObjects(state));
    }

    protected void changeState(GameState newState) {
        // The old group is deactivated before the new one is activated, so an object listed in
        // both ends up active.
        previous = current;
        disactivate(previous);
        current = newState;
        activate(current);
    }

    public bool isRunning() {
        return current == GameState.RUNNING;
    }
}
