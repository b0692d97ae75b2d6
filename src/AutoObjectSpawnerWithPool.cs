/*
 * Reuses spawned objects through a Pool. Start creates initialPoolSize inactive instances.
 * getObjectToSpawn takes the last pooled object, creating one first if the pool is empty, and
 * activates it. Instances carrying PutMeInPool receive this pool through setPool.
 */
using KillaballClasses;
using UnityEngine;


[RequireComponent(typeof(BoxCollider2D))]
public class AutoObjectSpawnerWithPool : AutoObjectSpawner
{
    [Tooltip("The parent of all the objects spawned")]
    public Transform Parent;
    [Tooltip("How many object should be created at the beginning?")]
    public int initialPoolSize;
    private Pool pool;

    protected override void Start()
    {
        // The base Start runs before the pool exists.
        base.Start();

        pool = new Pool();
        for (int i = 0; i < initialPoolSize; i++)
        {
            pool.Add(createNew());
        }
    }

    protected override GameObject getObjectToSpawn()
    {
        // An empty pool gets one new instance, so RemoveLast always has something to return.
        if (pool.Size() < 1)
        {   pool.Add(createNew());  }

        GameObject g = pool.RemoveLast();
        g.SetActive(true);
        return g;
    }

    private GameObject createNew()
    {
        GameObject g;
        if (Parent == null)
        { g = Instantiate(prefabToSpawn); }
        else
        { g = Instantiate(prefabToSpawn, Parent); }

        // Objects without PutMeInPool are still pooled here but never get the pool reference.
        if (g.GetComponent<PutMeInPool>() != null)
        {
            g.GetComponent<PutMeInPool>().setPool(pool);
        }

        // New instances start inactive and appear only when taken from the pool.
        g.SetActive(false);
        return g;
    }

}
