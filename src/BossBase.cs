using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The health of a boss (root tagged "B"). Its parts (EnemyTriggerDam) take the hits and are
/// attached again at each spawn. Score and die effects are the Boss component's; the boss leaves
/// the pool a moment after it dies so they can play.
/// </summary>
public class BossBase : EnemyBase
{
    public List<EnemyTriggerDam> Part = new List<EnemyTriggerDam>();

    [SerializeField]
    private float _timeDespawn = 1f;

    public override void Awake()
    {
        base.Awake();
        if (Part.Count == 0)
        {
            Part.AddRange(GetComponentsInChildren<EnemyTriggerDam>(true));
        }
    }

    public override void InitHp(EnemyData data)
    {
        base.InitHp(data);
        // Parts take their share from the new health.
        foreach (var part in Part)
        {
            part.Init();
        }
    }

    /// <summary>
    /// The attached part closest to pos, or the boss itself when none is active.
    /// </summary>
    public Transform GetClosestTran(Vector3 pos)
    {
        Transform closest = transform;
        float minDistance = float.MaxValue;
        foreach (var part in Part)
        {
            if (!part || !part.gameObject.activeInHierarchy) continue;
            var distance = Vector2.Distance(part.transform.position, pos);
            if (distance < minDistance)
            {
                minDistance = distance;
                closest = part.transform;
            }
        }
        return closest;
    }

    /// <summary>
    /// The boss stops attacking; its killed listeners (the Boss's death) run after this.
    /// </summary>
    protected override void OnKilled()
    {
        NoDam = true;
        GetComponent<Boss>().StopAllCoroutines();
        StartCoroutine(DespawnLater());
    }

    private IEnumerator DespawnLater()
    {
        yield return Yielders.Get(_timeDespawn);
        Despawn();
    }
}
