/*
 * Start reads the collider and the first interval. Update adds frame time and, once the interval
 * is reached, zeroes the clock, asks again for the interval and spawns. A subclass that overrides
 * the two virtual hooks can therefore vary both the wait and the object.
 */
using UnityEngine;

/// <summary>
/// Every getSpawningTime() seconds places getObjectToSpawn() at a random point inside its
/// BoxCollider2D. The clock runs only while the spawner is active.
/// </summary>
[RequireComponent(typeof(BoxCollider2D))]
public class AutoObjectSpawner : MonoBehaviour
{
    public GameObject prefabToSpawn;

    [Tooltip("Seconds between two spawns")]
    public float spawnInterval = 5f;

    private BoxCollider2D area;
    private float timer;
    private float nextSpawn;

    protected virtual void Start()
    {
        area = GetComponent<BoxCollider2D>();
        timer = 0f;
        nextSpawn = getSpawningTime();
    }

    private void Update()
    {
        timer += Time.deltaTime;
        if (timer >= nextSpawn)
        {
            // Resetting to zero drops the overshoot: with a 5 s interval and a frame ending at
            // 5.03 s, the next spawn comes 5 s after that frame, not at 10 s.
            timer = 0f;
            nextSpawn = getSpawningTime();
            spawn();
        }
    }

    private void spawn()
    {
        // Each axis is drawn between the collider's world bounds, and z is set to 0 so the object
        // lies in the 2D plane.
        Bounds bounds = area.bounds;
        GameObject g = getObjectToSpawn();
        g.transform.position = new Vector3(
            Random.Range(bounds.min.x, bounds.max.x),
            Random.Range(bounds.min.y, bounds.max.y), 0f);
    }

    protected virtual float getSpawningTime()
    {
        return spawnInterval;
    }

    protected virtual GameObject getObjectToSpawn()
    {
        return Instantiate(prefabToSpawn);
    }
}
