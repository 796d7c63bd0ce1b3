/*
 * An explosion whose circle collider grows from zero at _growSpeed per second and stops colliding
 * at _maxRadius. It returns itself to the EnemyBulletPool two seconds after starting.
 */
using Sydelio;
using Sydelio.Common;

using UnityEngine;

public class BossZone12Explosion : MonoBehaviour
{
    [SerializeField] private float _maxRadius;
    [SerializeField] private float _growSpeed;
    [SerializeField] private CircleCollider2D _cirColl;

    private float _count;

    private void OnEnable()
    {
        _cirColl.enabled = true;
        _cirColl.radius = 0;
    }

    private void Grow()
    {
        _cirColl.radius += _growSpeed * Time.deltaTime;
        _count += Time.deltaTime;

        if(_cirColl.radius >= _maxRadius)
        {
            _cirColl.enabled = false;
        }
        if(_count >= 2)
        {
            // OnEnable doesn't clear _count, so it is reset here for the next use.
            _count = 0;
            Singleton<EnemyBulletPool>.Instance.Pool.Despawn(transform);
        }
    }

    private void Update()
    {
        Grow();
    }
}
