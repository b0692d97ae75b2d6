/*
 * Removes this enemy when a collider tagged "Bullet" hits it, spawning its destroy effect first.
 */
using UnityEngine;

public class EnemyController : MonoBehaviour {

	public RawDestroyScript destroyScript;

	protected string ballTag = "Bullet";

	protected virtual void OnCollisionEnter2D(Collision2D collision){
		if (collision.gameObject.CompareTag (ballTag)) {
			destroyScript.PlayEffect();
			Destroy(gameObject);
		}
	}
}
