/*
 * Lets the tutorial pause the ball by saving its velocity before putting it to sleep and restoring
 * that velocity on wake-up. It also grants a life.
 */
using UnityEngine;

public class TutorialBall : MonoBehaviour {

	Rigidbody2D body;

	Vector2 velocity;

	void Start () {
		body = GetComponent<Rigidbody2D>();
	}

	public void sleep() {
		velocity = body.velocity;
		body.Sleep();
	}

	public void wakeUp() {
		body.WakeUp();
		body.velocity = velocity;
	}

	public void addLife() {
		GameManager.gameManager.addLife();
	}
}
