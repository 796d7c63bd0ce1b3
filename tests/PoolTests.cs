/*
 * Uses the scene's pools directly. Spawning activates and places a clone of a prefab, despawning
 * deactivates the clone for reuse, and a container can be filled with clones ahead of need.
 */
using System.Linq;
using Sydelio.Common;
using UnityEngine;
using Xunit;

public class PoolTests
{
    public PoolTests()
    {
        Host.Scene.Build();
    }

    [Fact]
    public void SpawnDespawnAndReuseThroughTheScenePool()
    {
        var prefab = new GameObject("Bullet");
        // The prefab itself stays inactive, while the clones that Spawn hands out are active.
        prefab.SetActive(false);
        var pool = BulletPool.Instance.Pool;

        var first = pool.Spawn(prefab, new Vector3(1, 2, 0), Quaternion.identity);
        var second = pool.Spawn(prefab);
        Assert.True(first.gameObject.activeInHierarchy);
        Assert.Equal(new Vector3(1, 2, 0), first.transform.position);
        Assert.Equal(2, pool.GetPoolContainer(prefab).GetSpawnedEnumerable().Count());

        BulletPool.Instance.Despawn(first.transform);
        Assert.False(first.gameObject.activeSelf);
        // The next spawn hands back the despawned clone rather than making a new one.
        Assert.Same(first, pool.Spawn(prefab));

        BulletPool.Instance.DespawnAll();
        Assert.Empty(pool.GetPoolContainer(prefab).GetSpawnedEnumerable());
        Assert.False(second.gameObject.activeSelf);
    }

    [Fact]
    public void EnsureCapacityPrewarmsInactiveClones()
    {
        var container = ScoreJumpPool.Instance.Pool.GetPoolContainer(ScoreJumpPool.Instance.scoreSpawnPrefab);
        var clones = ScoreJumpPool.Instance.GetComponentsInChildren<PoolBehaviour>(true);
        Assert.Equal(20, clones.Length);
        Assert.All(clones, c => Assert.False(c.gameObject.activeSelf));

        container.Spawn();
        // Capacity counts spawned and free clones together: the 20 existing clones plus 2 new ones
        // give 22.
        container.EnsureCapacity(22);

        Assert.Equal(22, ScoreJumpPool.Instance.GetComponentsInChildren<PoolBehaviour>(true).Length);
        // New clones go under the same parent as the prewarmed ones.
        Assert.Same(clones[0].transform.parent, container.Spawn().transform.parent);
    }

    [Fact]
    public void TheWarningWaveIsPinnedToTheNearerScreenEdge()
    {
        var left = EffectPool.Instance.ShowWarningWave(new Vector3(-1, 2, 0));
        // An x of 0 counts as the right side.
        var right = EffectPool.Instance.ShowWarningWave(new Vector3(0, 3, 0));

        // Only x is moved to the edge; y and z keep the given point's values.
        Assert.Equal(new Vector3(-2.8125f, 2, 0), left.position);
        Assert.Equal(new Vector3(2.8125f, 3, 0), right.position);
        Assert.True(left.gameObject.activeInHierarchy);
    }
}
