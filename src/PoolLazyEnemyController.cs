/*
 * Pooled variant of the lazy enemy: OnEnable resets the inherited timers, drag and velocity so a
 * reused instance starts like a fresh one, and die hands it back to its pool.
 */
using UnityEngine;

[RequireComponent(typeof(PutMeInPool))]
public class PoolLazyEnemyController : LazyEnemyController {
    private PutMeInPool putMeInPool;
    private float normalDrag = 3F;

    private void OnEnable() {
        timer = 0;
        destroyTimer = 0;
        toBeDestroyed = false;

        // OnEnable runs before Start, so the body is fetched here when still unset.
        if(body == null)
            body = GetComponent<Rigidbody2D>();

        body.drag = normalDrag;
        body.velocity = Vector2.zero;
    }

    protected override void Start() {
        if(body == null)
            body = GetComponent<Rigidbody2D>();

        putMeInPool = GetComponent<PutMeInPool>();
    }

    protected override void die() {
        if(destroyScript != null)
            destroyScript.PlayEffect();

        putMeInPool.die();
    }
}
