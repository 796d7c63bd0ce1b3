/*
 * A straight-moving boss bullet that spins its sprite. When IsAoe is set, it bursts into
 * BlowEffect after travelling a set distance.
 */
using UnityEngine;
using Sydelio;
using Sydelio.Common;

public class BossZone12Bullet : EnemyBulletMoveDirect
{
    public float RotateSpeed;

    public bool IsAoe;
    public float AliveTime;
    public Transform BlowEffect;

    private void CheckBlow()
    {
        if (IsAoe)
        {
            // Scaling by MoveSpeed makes AliveTime a distance: 6 at speed 3 blows after 2 seconds.
            AliveTime -= Time.deltaTime * MoveSpeed;
            if(AliveTime < 0)
            {
                var effTemp = Singleton<EnemyBulletPool>.Instance.Pool.Spawn(BlowEffect).transform;
                effTemp.position = transform.position;
                Singleton<EnemyBulletPool>.Instance.Pool.Despawn(transform);
            }
        }
    }

    private void OnDisable()
    {
        // Cleared on disable, so a reused bullet bursts only if IsAoe and AliveTime are set again.
        IsAoe = false;
        AliveTime = 0;
    }

    public override void Update()
    {
        base.Update();

        Trans.Rotate(Vector3.back, RotateSpeed * Time.deltaTime);

        CheckBlow();
    }
}
