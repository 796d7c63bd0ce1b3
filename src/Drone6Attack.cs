/*
 * Fires one pooled bullet per base-timer tick, alternating sides. deltaRange flips sign before
 * each shot, so with 0.3 the shots spawn at x-0.3, then x+0.3, and so on.
 */
using Sydelio.Common;
using UnityEngine;

public class Drone6Attack : DroneAttack
{
    [SerializeField]
    private GameObject _bulletPrefab;
    
    [SerializeField]
    private float deltaRange;

    public override void Attack()
    {
        var laser =  Singleton<DroneBulletPool>.Instance.Pool.Spawn(_bulletPrefab).transform;
        deltaRange *= -1;
        laser.position = transform.position + Vector3.right * deltaRange;
        laser.GetComponent<DroneBullet>().Dam = Damage;
    }
}
