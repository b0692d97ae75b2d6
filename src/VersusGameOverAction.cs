/*
 * Freezes scaled time by setting timeScale to zero on game over.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class VersusGameOverAction : MonoBehaviour {

	public void GameOver() {
		Time.timeScale = 0f;
	}
}
