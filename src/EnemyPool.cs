/*
 * A pool for enemies, bosses, gift boxes and rocks. Each spawn method resolves a prefab and
 * returns the spawned transform. The prefab comes from a loader service by id, from a serialized
 * field, or as a random entry of the array for a rock size. FindClosest searches every container's
 * spawned objects.
 */
using System;
using Sydelio;
using Sydelio.Common;
using SpaceShooter;
using UnityEngine;

public class EnemyPool : SpaceShooter.BasePool<EnemyPool>
{
    public enum RockType
    {
        Small,
        Normal,
        Big
    }

    [SerializeField]
    private Transform rockSpawnPosition;
    [SerializeField]
    private GameObject giftBoxPrefab;
    [SerializeField]
    private GameObject[] smallRock;
    [SerializeField]
    private GameObject[] normalRock;
    [SerializeField]
    private GameObject[] bigRock;

    /// <summary>
    /// Scans all containers linearly and compares 2D distances, so z is ignored. It returns null
    /// when nothing is spawned or the predicate rejects every object; with no predicate, any
    /// spawned object counts.
    /// </summary>
    public PoolBehaviour FindClosest(Vector3 position, Predicate<PoolBehaviour> predicate = null)
    {
        var containers = Pool.GetContainer();
        PoolBehaviour closest = null;
        foreach (var kv in containers)
        {
            var container = kv.Value;
            var enemies = container.GetSpawnedEnumerable();
            foreach (var enemy in enemies)
            {
                if (predicate == null || predicate(enemy))
                {
                    // The strict less-than keeps the first object found when two are equally
                    // close.
                    if (closest == null || Vector2.Distance(enemy.transform.position, position) < Vector2.Distance(position, closest.transform.position))
                    {
                        closest = enemy;
                    }
                }
            }
        }
        return closest;
    }
    public Transform SpawnGiftBox()
    {
        var clone = Pool.Spawn(giftBoxPrefab, rockSpawnPosition);
        return clone.transform;
    }

    public Transform SpawnBoss(int id)
    {
        var clone = Pool.Spawn(Service<BossResouceLoader>.Instance.GetById(id));
        return clone.transform;
    }

    public Transform SpawnEnemy(int id)
    {
        var clone = Pool.Spawn(Service<EnemyResouceLoader>.Instance.GetById(id));
        return clone.transform;
    }
    /// <summary>
    /// The integer Random.Range excludes its maximum, so any index from 0 to Length - 1 can be
    /// picked; an empty array yields index 0 and the lookup throws.
    /// </summary>
    public Transform SpawnRandomRock(RockType rockType)
    {
        switch (rockType)
        {
            case RockType.Small:
                return Pool.Spawn(smallRock[UnityEngine.Random.Range(0, smallRock.Length)]).transform;
            case RockType.Normal:
                return Pool.Spawn(normalRock[UnityEngine.Random.Range(0, normalRock.Length)]).transform;
            case RockType.Big:
                return Pool.Spawn(bigRock[UnityEngine.Random.Range(0, bigRock.Length)]).transform;
        }
        // Reached only for a value outside the three named members, such as a cast integer.
        return null;
    }
}
