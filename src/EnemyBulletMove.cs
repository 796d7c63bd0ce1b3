/*
 * Base for pooled enemy bullets. Subclasses move the transform and then call this Update, which
 * returns the bullet to the EnemyBulletPool once it leaves the ±BulletMoveRangX by
 * ±BulletMoveRangY box from GameConfig.
 */
using Sydelio;
using Sydelio.Common;

using UnityEngine;

public class EnemyBulletMove : MonoBehaviour
{
    [HideInInspector] public Transform Trans;
    
    public float MoveSpeed = 5f;
    private float _baseSpeed;

    public virtual void OnEnable()
    {
        // Restores the inspector speed on each enable, so a SetSpeed from an earlier use doesn't
        // carry over. Awake runs first, so _baseSpeed is already set.
        MoveSpeed = _baseSpeed;
    }

    public virtual void Awake()
    {
        _baseSpeed = MoveSpeed;
        Trans = transform;
    }
    public virtual void Update()
    {
        if (Trans.position.x > GameConfig.Instance.BulletMoveRangX || Trans.position.x < -GameConfig.Instance.BulletMoveRangX ||
            Trans.position.y > GameConfig.Instance.BulletMoveRangY || Trans.position.y < -GameConfig.Instance.BulletMoveRangY)
        {
            Singleton<EnemyBulletPool>.Instance.Pool.Despawn(Trans);
        }
    }

    public virtual void SetDirect(Vector2 direction, bool isNorimalLize = true)
    {
        Logs.LogError("Havent override yet");
    }
    public virtual void SetDirect(float angle)
    {
        Logs.LogError("Havent override yet");
    }

    public virtual void ResetMoveSpeed()
    {
        MoveSpeed = _baseSpeed;
    }
}
