/*
 * A pooled spawner whose spawning time is a random float between minSpawnInterval and
 * maxSpawnInterval, both inclusive. With the defaults that is any value from 5 to 10.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(BoxCollider2D))]
public class AutoObjectRandomTimeSpawner : AutoObjectSpawnerWithPool
{

    [Header("Random Options")]
    public float minSpawnInterval = 5f;
    public float maxSpawnInterval = 10f;


    protected override float getSpawningTime()
    {
        return UnityEngine.Random.Range(minSpawnInterval, maxSpawnInterval);
    }


}
