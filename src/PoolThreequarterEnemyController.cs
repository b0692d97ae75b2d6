/*
 * Pooled variant of the three-quarter enemy whose die plays the destroy effect and hands the
 * object back to its pool.
 */
using UnityEngine;

[RequireComponent(typeof(PutMeInPool))]
public class PoolThreequarterEnemyController : ThreequarterEnemyController {
    private PutMeInPool putMeInPool;

    private void Start() {
        putMeInPool = GetComponent<PutMeInPool>();
    }

    public override void die() {
        destroyScript.PlayEffect();
        putMeInPool.die();
    }
}
