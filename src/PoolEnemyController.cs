/*
 * When hit by the ball, plays the destroy effect and returns the enemy to its pool, or only
 * deactivates it when no PutMeInPool component is present.
 */
using UnityEngine;

public class PoolEnemyController : EnemyController {
    private PutMeInPool putMeInPool;

    private void Start() {
        putMeInPool = GetComponent<PutMeInPool>();
    }

    protected override void OnCollisionEnter2D(Collision2D collision) {
        if(collision.gameObject.CompareTag(ballTag)) {
            destroyScript.PlayEffect();

            if(putMeInPool != null)
                putMeInPool.die();
            else
                gameObject.SetActive(false);
        }
    }
}
