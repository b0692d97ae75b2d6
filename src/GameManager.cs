/*
 * Holds the current run's lives, coins, bombs and per-type kill counts, and mirrors each change
 * onto text displays as neutral, positive or negative updates. Lives, coins and bombs are seeded
 * from the persistent GameControl.control store when the manager wakes. Kill tallies start at zero
 * and reach the store only when Save runs. Save adds the totals, overwrites coins, raises any
 * beaten records and then asks the store to persist. Every method reads and writes through the
 * static gameManager instance rather than this, so a call made on any instance acts on the first
 * manager.
 */
using UnityEngine;

public class GameManager : MonoBehaviour{
    /// <summary>
    /// Set by the first manager to run Awake; later managers destroy themselves instead of
    /// replacing it.
    /// </summary>
    [HideInInspector] public static GameManager gameManager;
    public TextAnimator LivesTextArea;
    public TextAnimator CoinsTextArea;
    public TextAnimator BombsTextArea;
    public KilledCounterText killedCounterTextArea;
    public BallController ball;
    public StateManager stateManager;

    [HideInInspector] public int lives;
    [HideInInspector] public int killedCounter;
    [HideInInspector] public int bombs;

    [HideInInspector] public int coins;

    [HideInInspector] public int killedWanderers;
    [HideInInspector] public int killedLazies;
    [HideInInspector] public int killedGhosts;
    [HideInInspector] public int killedThreequarters;

    /// <summary>
    /// Raised by Save when any kill count exceeds its stored record, and cleared once the records
    /// are written, so the next Save starts from false.
    /// </summary>
    private bool recordBeaten;

    /// <summary>
    /// Applied to the kill counter once the run passes the stored enemy record.
    /// </summary>
    public Color BeatenRecordTextColor = Color.green;
    

    void Awake() {
        if (gameManager == null){
            gameManager = this;
        }
        else if (gameManager != this){
            // A duplicate leaves at once, so it does not re-initialise the surviving manager
            // through the static instance.
            Destroy(gameObject);
            return;
        }
        // Runs from Awake, so the counters are seeded before any Start method in the scene can
        // read them.
        start();
    }

    /// <summary>
    /// Resets the run. Lives, coins and bombs come from the store, and every kill tally goes back
    /// to zero; it can be called again to restart the counters.
    /// </summary>
    public void start(){
        gameManager.lives = GameControl.control.lives;

        gameManager.coins = GameControl.control.coins;
        gameManager.LivesTextArea.setNeutral(gameManager.lives + "");
        gameManager.CoinsTextArea.setNeutral(gameManager.coins + "");


        gameManager.killedCounter = 0;
        gameManager.killedWanderers = 0;
        gameManager.killedThreequarters = 0;
        gameManager.killedGhosts = 0;
        gameManager.killedLazies = 0;
        // Shows the count without the positive animation used for later kills.
        gameManager.killedCounterTextArea.setKills(gameManager.killedCounter);


        gameManager.bombs = GameControl.control.bombs;

        gameManager.setBombs(gameManager.bombs);
    }

    /// <summary>
    /// Returns false only when this loss brings lives to zero, after triggering game over. For
    /// example, 1 life goes to 0, calls gameOver and returns false, while 2 lives go to 1 and
    /// return true.
    /// </summary>
    public bool loseLife(){
        gameManager.lives--;
        gameManager.LivesTextArea.setNegative(gameManager.lives + "");
        if (gameManager.lives == 0){
            gameOver();
            return false;
        }
        return true;
    }

    public void addLife(){
        gameManager.lives++;
        gameManager.LivesTextArea.setPositive(gameManager.lives + "");
    }

    public void gameOver(){
        stateManager.gameover();
    }

    public void gotACoin(){
        gameManager.coins++;
        gameManager.CoinsTextArea.setPositive(gameManager.coins + "");
    }

    /// <summary>
    /// Refuses without changing anything when the balance is short. With 5 coins, pay(7) returns
    /// false, while pay(5) leaves 0 and returns true.
    /// </summary>
    public bool pay(int number){
        if (gameManager.coins < number) return false;
        gameManager.coins -= number;
        gameManager.CoinsTextArea.setNegative(gameManager.coins + "");
        return true;
    }

    public void gotCoins(int number){
        gameManager.coins += number;
        gameManager.CoinsTextArea.setPositive(gameManager.coins + "");
    }

    public void killEnemy(){
        gameManager.killedCounter++;
        gameManager.killedCounterTextArea.setPositiveKills(gameManager.killedCounter);
        // Record plus one matches only the first kill that beats the stored record, so the colour
        // changes once. With a record of 10, it happens on the 11th kill.
        if (gameManager.killedCounter == GameControl.control.recordEnemies + 1){
            gameManager.killedCounterTextArea.changeColor(gameManager.BeatenRecordTextColor);
        }
    }

    /// <summary>
    /// Passing false changes the count without animating, leaving the display stale until a later
    /// update or setBombs.
    /// </summary>
    public void addBomb(bool updateText = true){
        gameManager.bombs++;
        if (updateText)
            gameManager.BombsTextArea.setPositive(gameManager.bombs + "");
    }

    public void loseBomb(bool updateText = true){
        gameManager.bombs--;
        if (updateText)
            gameManager.BombsTextArea.setNegative(gameManager.bombs + "");
    }

    public void setBombs(int number){
        gameManager.bombs = number;
        gameManager.BombsTextArea.setNeutral(gameManager.bombs + "");
    }

    /// <summary>
    /// Totals are accumulated and the coin balance is overwritten. Each record is compared and
    /// raised on its own, so beating any one of them marks the save as record-breaking.
    /// </summary>
    public void Save(){
        GameControl.control.killedEnemies += gameManager.killedCounter;
        GameControl.control.killedGhosts += gameManager.killedGhosts;
        GameControl.control.killedLazies += gameManager.killedLazies;
        GameControl.control.killedThreequarters += gameManager.killedThreequarters;
        GameControl.control.killedWanderers += gameManager.killedWanderers;

        GameControl.control.coins = gameManager.coins;

        if (gameManager.killedCounter > GameControl.control.recordEnemies){
            recordBeaten = true;
            GameControl.control.recordEnemies = gameManager.killedCounter;
        }

        if (gameManager.killedWanderers > GameControl.control.recordWanderers){
            recordBeaten = true;
            GameControl.control.recordWanderers = gameManager.killedWanderers;
        }

        if (gameManager.killedGhosts > GameControl.control.recordGhosts){
            recordBeaten = true;
            GameControl.control.recordGhosts = gameManager.killedGhosts;
        }

        if (gameManager.killedThreequarters > GameControl.control.recordThreequarters){
            recordBeaten = true;
            GameControl.control.recordThreequarters = gameManager.killedThreequarters;
        }

        if (gameManager.killedLazies > GameControl.control.recordLazies){
            recordBeaten = true;
            GameControl.control.recordLazies = gameManager.killedLazies;
        }

        // Player and coin data are written on every save; record data only when some record was
        // beaten.
        GameControl.control.SavePlayerData();
        GameControl.control.SaveCoinData();

        if (recordBeaten){
            GameControl.control.SaveRecordData();
            recordBeaten = false;
        }
    }

    public void setTimeScale(float scale){
        Time.timeScale = scale;
    }
}
