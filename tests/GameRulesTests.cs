/*
 * Exercises game rules on the stub engine. A test that needs a scene first calls
 * World.NewSaveFolder, then builds its objects inside World.Load, and advances time with World.Run
 * before asserting. The last few tests call plain helpers with no loaded scene. Once loaded,
 * GameControl is read through its static control field.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using KillaballClasses;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class GameRulesTests : SceneTest
    {
        /// <summary>
        /// Builds a scene holding a single GameControl, which the tests then reach through
        /// GameControl.control.
        /// </summary>
        static void LoadGameControl() => World.Load(() => new GameObject("GameControl").AddComponent<GameControl>());

        [Fact]
        public void GameControlWritesDefaultsOnTheFirstLoad()
        {
            string folder = World.NewSaveFolder();
            LoadGameControl();
            Assert.Equal(3, GameControl.control.lives);
            Assert.Equal(1, GameControl.control.bombs);
            // The first load into an empty save folder leaves itemdata.min in that folder.
            Assert.True(File.Exists(Path.Combine(folder, "itemdata.min")));
        }

        [Fact]
        public void BombsFromTheFourthCostFiveHundredAndShortCoinsAreRefused()
        {
            World.NewSaveFolder();
            LoadGameControl();
            // From 4 bombs on, each bomb costs 500: 1499 coins become 999 and then 499. The third
            // buy is refused because 499 is short, so coins stay at 499 and bombs at 6.
            GameControl.control.bombs = 4;
            GameControl.control.coins = 1499;
            Assert.True(GameControl.control.buyBomb());
            Assert.True(GameControl.control.buyBomb());
            Assert.Equal(499, GameControl.control.coins);
            Assert.False(GameControl.control.buyBomb());
            Assert.Equal(499, GameControl.control.coins);
            Assert.Equal(6, GameControl.control.bombs);
        }

        [Fact]
        public void LocalizationServesMissingKeysAsThemselves()
        {
            Assert.Equal("no_such_key", LocalizationEditor.LEManager.Get("no_such_key"));
        }

        static GameObject PooledPrefab(string name)
        {
            GameObject prefab = new GameObject(name);
            prefab.AddComponent<PutMeInPool>();
            // Turned into a prefab by the host, so spawned copies carry the "(Clone)" name that
            // the test filters on.
            return HostHooks.MakePrefab(prefab);
        }

        [Fact]
        public void SpawnerPlacesInsideItsBoxEachIntervalAndReusesPooledObjects()
        {
            World.NewSaveFolder();
            AutoObjectSpawnerWithPool spawner = null;
            World.Load(() =>
            {
                spawner = new GameObject("Spawner").AddComponent<AutoObjectSpawnerWithPool>();
                // The spawner already carries a BoxCollider2D here. Its 4 by 2 box centred at
                // (1,1) gives x from -1 to 3 and y from 0 to 2, the ranges checked below.
                spawner.GetComponent<BoxCollider2D>().size = new Vector2(4, 2);
                spawner.transform.position = new Vector3(1, 1, 0);
                spawner.spawnInterval = 1;
                spawner.initialPoolSize = 1;
                spawner.prefabToSpawn = PooledPrefab("Coin");
            });
            Func<List<GameObject>> spawned = () => HostHooks.SceneObjects.Where(o => o.name == "Coin(Clone)" && o.activeSelf).ToList();

            // With an interval of 1, nothing is out at 0.9 seconds and exactly one coin is out at
            // 1.1.
            World.Run(0.9f);
            Assert.Empty(spawned());
            World.Run(0.2f);
            GameObject first = Assert.Single(spawned());
            Vector3 p = first.transform.position;
            Assert.InRange(p.x, -1f, 3f);
            Assert.InRange(p.y, 0f, 2f);

            // After die the coin leaves the active set. The next spawn must be that same instance
            // taken from the pool, not a new clone.
            first.GetComponent<PutMeInPool>().die();
            World.Run(1f);
            Assert.Same(first, Assert.Single(spawned()));
        }

        [Fact]
        public void TimedSelfDestructGoesBackToItsPoolEachTime()
        {
            World.NewSaveFolder();
            var pool = new Pool();
            GameObject pickup = null;
            World.Load(() =>
            {
                pickup = new GameObject("Pickup");
                pickup.AddComponent<TimedSelfDestructWithPool>().lifeTime = 2;
            });
            // The pool is handed over after loading, so expiry returns the pickup to this Pool,
            // whose contents the test can read.
            pickup.GetComponent<PutMeInPool>().setPool(pool);

            World.Run(1.9f);
            Assert.True(pickup.activeSelf);
            World.Run(0.2f);
            Assert.False(pickup.activeSelf);
            // Taking the pickup out empties the pool, so a later Size of 1 shows a second return.
            // The 2-second life counts again from reactivation.
            Assert.Same(pickup, pool.RemoveLast());

            pickup.SetActive(true);
            World.Run(1.9f);
            Assert.True(pickup.activeSelf);
            World.Run(0.2f);
            Assert.Equal(1, pool.Size());
        }

        [Fact]
        public void WandererChangesHeadingEachIntervalAndTurnsBackPastItsRange()
        {
            World.NewSaveFolder();
            WanderWithPool wanderer = null;
            World.Load(() =>
            {
                wanderer = new GameObject("Wanderer").AddComponent<WanderWithPool>();
                wanderer.directionChangeInterval = 0.5f;
                wanderer.speed = 2;
                wanderer.range = 3;
            });
            Rigidbody2D body = wanderer.GetComponent<Rigidbody2D>();
            Vector2 heading = body.velocity;
            // At load the body already moves at speed 2, checked to two decimals.
            Assert.Equal(2f, heading.magnitude, 2);
            World.Run(0.55f);
            Assert.NotEqual(heading, body.velocity);

            // Moving it 5 units along x from its start at the origin puts it past range 3, so the
            // next heading must point back at nearly full speed along -x.
            wanderer.transform.position = new Vector3(5, 0, 0);
            World.Run(0.5f);
            Assert.True(body.velocity.x < -1.9f);
        }

        [Fact]
        public void SetAxisTowardsPointsEachAxisAlongTheDirection()
        {
            var t = new GameObject("Arrow").transform;
            var cases = new Dictionary<Enums.Directions, Vector2>
            {
                { Enums.Directions.Up, new Vector2(0, 1) },
                { Enums.Directions.Down, new Vector2(0, -1) },
                { Enums.Directions.Left, new Vector2(-1, 0) },
                { Enums.Directions.Right, new Vector2(1, 0) },
            };
            foreach (var axis in cases)
            {
                // (1,1) normalised is (0.7071, 0.7071). Each named local axis, turned by the z
                // angle with a 2D rotation, must land on it.
                Utils.SetAxisTowards(axis.Key, t, new Vector2(1, 1));
                double a = t.eulerAngles.z * System.Math.PI / 180;
                Vector2 local = axis.Value;
                var world = new Vector2((float)(local.x * System.Math.Cos(a) - local.y * System.Math.Sin(a)), (float)(local.x * System.Math.Sin(a) + local.y * System.Math.Cos(a)));
                Assert.Equal(0.7071f, world.x, 3);
                Assert.Equal(0.7071f, world.y, 3);
            }
        }

        [Fact]
        public void IndexedArrayWalksItsArrayThenGivesDefault()
        {
            // Both before the first getNext and after the last element, the reads give the default
            // value, null for strings.
            var array = new IndexedArray<string>(new[] { "a", "b" });
            Assert.Null(array.getCurrent());
            Assert.Equal("a", array.getNext());
            Assert.Equal("b", array.getNext());
            Assert.Null(array.getNext());
            Assert.Null(array.getCurrent());
        }
    }
}
