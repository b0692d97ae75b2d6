/*
 * Runs the versus match as a four-state machine in which each state owns a group of objects.
 * Changing state hides the old group and shows the new one, and only then is the matching event
 * raised. Game over also shows an interstitial ad, plays the game-over sound and writes the winner
 * text.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class VersusStateManager : MonoBehaviour {

	public static int LAST_CHANCE_COST = 30;
    
	[Header("Audio")]
 	public GameAudioManager FX;

	[Header("Starting")]
	public UnityEngine.Events.UnityEvent OnStart;
    public GameObject[] StartingGameObjects;
	
	[Header("Running")]
	public UnityEngine.Events.UnityEvent OnRun;
    public GameObject[] RunningGameObjects;
	
	[Header("Pause")]
	public UnityEngine.Events.UnityEvent OnPause;
    public GameObject[] PauseGameObjects;

	[Header("GameOver")]
	public UnityEngine.Events.UnityEvent OnGameOver;
    public GameObject[] GameOverGameObjects;

    public Text PlayerNameText;
    
	GameState previous;
    /// <summary>
    /// Because the match begins as STARTING, the first changeState hides the starting group and
    /// then shows it again.
    /// </summary>
    GameState current = GameState.STARTING;
	
	void Start () {
		start();
    }
	
	public void pause() {
        changeState(GameState.PAUSED);
		OnPause.Invoke();
    }
	
	public void run() {
        changeState(GameState.RUNNING);
		OnRun.Invoke();
    }

    public void showAfterMatchAd() {
        AdMobUtilities.adMob.showAfterMatchInterstitial();
    }

    void gameOver() {
        changeState(GameState.GAMEOVER);
        showAfterMatchAd();
        FX.PlayGameOver();
		OnGameOver.Invoke();
    }

    public void gameoverLeft() {
        gameOver();
        // A loss on the left means player 2 wins. The text is written after the state change has
        // activated the game-over objects.
        if (PlayerNameText != null) PlayerNameText.text = LocalizationEditor.LEManager.Get("player_2") + LocalizationEditor.LEManager.Get("wins");
    }

    public void gameoverRight() {
        gameOver();
        if (PlayerNameText != null) PlayerNameText.text = LocalizationEditor.LEManager.Get("player_1") + LocalizationEditor.LEManager.Get("wins");
    }
	
	public void start() {
		changeState(GameState.STARTING);
		OnStart.Invoke();
	}
	
	GameObject[] getGameObjects(GameState state){
		switch (state) {
			case GameState.PAUSED:
                return PauseGameObjects;
                
            case GameState.RUNNING:
                return RunningGameObjects;
                
            case GameState.STARTING:
                return StartingGameObjects;
				
			case GameState.GAMEOVER:
				return GameOverGameObjects;
                
            default:
                // Any other state falls back to the running group.
                return RunningGameObjects;
        }
	}
	
	void activate(GameObject[] objects) {
        //This must not break
       	foreach (GameObject child in objects) {
			child.SetActive(true);
		}
    }

    void disactivate(GameObject[] objects) {
        //This must not break
      	foreach (GameObject child in objects) {
			child.SetActive(false);
		}
    }
	
	void activate(GameState state) {
		activate(getGameObjects(state));
	}
	
	void disactivate(GameState state) {
		disactivate(getGameObjects(state));
	}
	
	 void changeState(GameState newState)
    {
        previous = current;

        // Hiding comes first, so an object listed in both groups ends up active.
        disactivate(previous);

        current = newState;

        activate(current); //This one is slightly long, the user might notice it
    }
	
	public bool isRunning() {
		return current == GameState.RUNNING;
	}
	
}
