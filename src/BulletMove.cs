using Sydelio.Common;
using UnityEngine;

/// <summary>
/// Base of the player bullet movers: despawns the bullet into BulletPool once it leaves the play
/// area of ±BulletMoveRangX by ±BulletMoveRangY.
/// </summary>
public class BulletMove : MonoBehaviour
{
    [HideInInspector]
    public Transform Trans;

    public float MoveSpeed = 10;

    public virtual void Awake()
    {
        Trans = transform;
    }

    public virtual void Update()
    {
        if (Trans.position.x > GameConfig.Instance.BulletMoveRangX ||
            Trans.position.x < -GameConfig.Instance.BulletMoveRangX ||
            Trans.position.y > GameConfig.Instance.BulletMoveRangY ||
            Trans.position.y < -GameConfig.Instance.BulletMoveRangY)
        {
            Singleton<BulletPool>.Instance.Pool.Despawn(Trans);
        }
    }
}
