/*
 * Fires one pooled bullet on each base-timer tick. It spawns the prefab at the drone's position,
 * rotates it to 90 degrees about Z and gives it the current Damage.
 */
using Sydelio.Common;
using UnityEngine;
using UnityEngine.Serialization;

public class Drone3Attack : DroneAttack
{
    [SerializeField]
    private GameObject _bulletPrefab;

    private Transform _bullet;
    
    public override void Attack()
    {
        _bullet = Singleton<DroneBulletPool>.Instance.Pool.Spawn(_bulletPrefab).transform;
        _bullet.position = this.transform.position;
        _bullet.transform.eulerAngles = new Vector3(0 ,0,90);
        _bullet.GetComponent<DroneBullet>().Dam = Damage;
    }
}
