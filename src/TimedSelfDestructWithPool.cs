/*
 * Overrides the inherited timed destruction so the object goes back to its pool instead of being
 * destroyed.
 */
using UnityEngine;

[RequireComponent(typeof(PutMeInPool))]
public class TimedSelfDestructWithPool : TimedSelfDestruct {
    private PutMeInPool putMeInPool;

    protected override void Start() {
        putMeInPool = GetComponent<PutMeInPool>();
        base.Start();
    }

    protected override void DestroyMe() {
        putMeInPool.die();
    }
}
