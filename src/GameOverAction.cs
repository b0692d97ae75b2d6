/*
 * Freezes scaled time, then saves the run's totals and records through the game manager.
 */
using UnityEngine;

public class GameOverAction : MonoBehaviour {
    public void GameOver(){
        Time.timeScale = 0;
        GameManager.gameManager.Save();
    }
}
