/*
 * A score pool that makes room for twenty score prefabs on awake. SpawnScore returns the spawned
 * object's ScoreController.
 */
using SpaceShooter;
using UnityEngine;

public class ScoreJumpPool : BasePool<ScoreJumpPool>
{
    public GameObject scoreSpawnPrefab;

    public override void OnAwake()
    {
        base.OnAwake();
        Pool.GetPoolContainer(scoreSpawnPrefab).EnsureCapacity(20);
    }
    public ScoreController SpawnScore()
    {
        return Pool.Spawn(scoreSpawnPrefab).GetComponent<ScoreController>();
    }
}
