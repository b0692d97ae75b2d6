/*
 * Lets a pooled object return itself: die deactivates it and adds it to the pool, which setPool
 * must have stored first.
 */
using UnityEngine;

public class PutMeInPool : MonoBehaviour {
    private KillaballClasses.Pool pool;

    public void setPool(KillaballClasses.Pool newPool) {
        pool = newPool;
    }

    public void die() {
        gameObject.SetActive(false);
        pool.Add(gameObject);
    }
}
