/*
 * Holds the lives of both sides in a single shared instance, updates their animated counters, and
 * hands game over to the state manager. Awake keeps the first instance and destroys the objects of
 * any later duplicates. start refills both sides.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class VersusWarGameManager : MonoBehaviour {

	[HideInInspector]
	public static VersusWarGameManager gameManager;

	public TextAnimator LivesLeftTextArea;
	public TextAnimator LivesRightTextArea;

	public VersusStateManager stateManager;

	public int STARTING_LIVES = 5;

	[HideInInspector]
	public int livesLeft;
	[HideInInspector]
	public int livesRight;
	
	void Awake () {
		if (gameManager == null)
			gameManager = this;
		else if (gameManager != this)
			Destroy(gameObject);   
	}

	void Start () {
		start();
	}

	public void start() {
		livesLeft = livesRight = STARTING_LIVES;
		LivesLeftTextArea.setNeutral(livesLeft.ToString(), false);
		LivesRightTextArea.setNeutral(livesRight.ToString(), false);
	}

	//Returns true if playable, false if lost
	public bool loseLifeLeft() {
		gameManager.livesLeft--;
        gameManager.LivesLeftTextArea.setNegative(livesLeft.ToString(), false);
		// Only an exact hit on zero ends the match. With 5 starting lives, the fifth call triggers
		// game over and returns false.
		if (gameManager.livesLeft == 0) {
			gameOverLeft();
			return false;
		}
		return true;
	}

	public bool loseLifeRight() {
		gameManager.livesRight--;
        gameManager.LivesRightTextArea.setNegative(livesRight.ToString(), false);
		if (gameManager.livesRight == 0) {
			gameOverRight();
			return false;
		}
		return true;
	}

	public void addLifeLeft() {
		// Adding lives has no upper limit, and the counter shows the positive animation.
		gameManager.livesLeft++;
        gameManager.LivesLeftTextArea.setPositive(livesLeft.ToString(), false);
	}

	public void addLifeRight() {
		gameManager.livesRight++;
        gameManager.LivesRightTextArea.setPositive(livesRight.ToString(), false);
	}

	public void gameOverLeft() {
        stateManager.gameoverLeft();
	}

	public void gameOverRight() {
        stateManager.gameoverRight();
	}	
}
