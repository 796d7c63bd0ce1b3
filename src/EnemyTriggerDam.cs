using UnityEngine;

/// <summary>
/// A collider part of an enemy (tag "E") that hands its hits to the enemy's health while it is
/// attached (IsPart).
/// </summary>
public class EnemyTriggerDam : MonoBehaviour
{
    public EnemyBase EnemyBase;
    public bool IsPart = true;

    public virtual void Awake()
    {
        EnemyBase = GetComponentInParent<EnemyBase>();
    }

    /// <summary>
    /// Attaches the part again when its enemy is spawned.
    /// </summary>
    public virtual void Init()
    {
        IsPart = true;
    }

    public virtual void TakeDamage(float damage)
    {
        if (IsPart)
        {
            EnemyBase.TakeDamage(damage);
        }
    }
}
