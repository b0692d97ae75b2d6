/*
 * Falling bomb pickup: each enable sets a fixed downward velocity, and a hit from a Bullet-tagged
 * collider grants a bomb and then calls putMeInPool.die().
 */
using UnityEngine;

public class BombManager : MonoBehaviour {
	public PutMeInPool putMeInPool;
		
	private static Vector2 VELOCITY = new Vector2(0, -3);
	private static string BALL_TAG = "Bullet";
	
	void OnEnable()
	{
		// Set on every enable, so a reused object always restarts at (0, -3) whatever its last
		// velocity was.
		GetComponent<Rigidbody2D>().velocity = VELOCITY;
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.CompareTag(BALL_TAG))
		{
			GameManager.gameManager.addBomb(true);
			putMeInPool.die();
		}
	}
}
