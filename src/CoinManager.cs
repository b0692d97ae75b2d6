/*
 * Falling coin pickup: each enable sets a fixed downward velocity, and a hit from a Bullet-tagged
 * collider credits a coin and then calls putMeInPool.die().
 */
using UnityEngine;

public class CoinManager : MonoBehaviour {

	public PutMeInPool putMeInPool;


	private static Vector2 VELOCITY = new Vector2(0, -3);
	private static string BALL_TAG = "Bullet";

	void OnEnable()
	{
		// Set on every enable, so a reused coin always restarts its fall at (0, -3).
		GetComponent<Rigidbody2D>().velocity = VELOCITY;
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.CompareTag(BALL_TAG))
		{
			GameManager.gameManager.gotACoin();
			putMeInPool.die();
		}
	}

	
}
