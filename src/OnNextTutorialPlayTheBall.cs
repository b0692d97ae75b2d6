/*
 * Tutorial hook that raises an inspector event on demand and puts the ball back at a fixed
 * position.
 */
using UnityEngine;
using UnityEngine.Events;

public class OnNextTutorialPlayTheBall : MonoBehaviour {

	public UnityEvent OnCollision;

	public GameObject ball;

	public Vector2 ballReset;

	public void collide() {
		OnCollision.Invoke();
	}

	public void reset() {
		ball.transform.position = ballReset;
	}
}
