/*
 * Controls the ball's top speed across matches. buildUpSpeed raises it by a step every few seconds
 * up to a cap. resetSpeed stops that climb and lowers the speed by a fixed amount, never going
 * below a floor.
 */
using UnityEngine;
using System.Collections;

public class SpeedUp : MonoBehaviour {

	const string ACCELERATE_COROUTINE = "Accelerate";

	public AcceleratingBallController ball;
    public float MIN_SPEED = 8f; 
	public float MAX_SPEED = 30f;

	public float INCREMENT_BETWEEN_MATCHES = 1f; 
	public float timeBetweenIncrement = 5f;
	
	public float increment = 0.5f;

	void Start () {
		ball.maxSpeed = MIN_SPEED;
	}

	public void resetSpeed() {
		float reducedSpeed = ball.maxSpeed - INCREMENT_BETWEEN_MATCHES;
		if (reducedSpeed > MIN_SPEED) {
			ball.maxSpeed = reducedSpeed;
			// Raising the floor makes each later reset land higher. For example, speed 12 minus 1
			// gives 11, which becomes the new minimum.
			MIN_SPEED = ball.maxSpeed;
		}
		else {
			ball.maxSpeed = MIN_SPEED;
		}
		StopCoroutine(ACCELERATE_COROUTINE);
	}

	public void buildUpSpeed() {
		StartCoroutine(ACCELERATE_COROUTINE);
	}

	IEnumerator Accelerate () {
		while(ball.maxSpeed < MAX_SPEED) {
			yield return new WaitForSeconds(timeBetweenIncrement);
			ball.maxSpeed += increment;
			ball.changedSpeed = true;
		}

		// The last step can overshoot, for example 29.75 + 0.5, so the speed is pinned to the cap.
		ball.maxSpeed = MAX_SPEED;
	}
}
