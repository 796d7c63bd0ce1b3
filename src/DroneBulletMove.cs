/*
 * Base mover for drone bullets. It caches the transform and, each frame, despawns the bullet into
 * DroneBulletPool once its position leaves the box of ±BulletMoveRangX by ±BulletMoveRangY.
 * Subclasses move the bullet first and then call this check.
 */
using Sydelio.Common;
using UnityEngine;

public class DroneBulletMove : MonoBehaviour
{
    [HideInInspector]
    public Transform Trans;

    public float MoveSpeed = 5;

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
            Singleton<DroneBulletPool>.Instance.Pool.Despawn(Trans);
        }
    }
}
