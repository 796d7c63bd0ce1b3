using Sydelio.Common;
using UnityEngine;

/// <summary>
/// Homing for a rocket that BulletMoveDirect flies along its own up: it turns the rocket toward
/// the target it picked in Init, with a turn radius that stays the same whatever the speed.
/// </summary>
public class PlayerRocket : MonoBehaviour
{
    [SerializeField]
    private float _turnRadius = 1.5f;

    private float _moveSpeed;
    private Transform _trans;
    private Transform _target;

    private void Awake()
    {
        _trans = transform;
    }

    public void SetMoveSpeed(float speed)
    {
        _moveSpeed = speed;
    }

    /// <summary>
    /// Picks the closest spawned enemy: a normal enemy's first child, or a boss's closest part.
    /// </summary>
    public void Init()
    {
        _target = null;
        var target = Singleton<EnemyPool>.Instance.FindClosest(_trans.position, e => e.gameObject.activeInHierarchy);
        if (target == null) return;
        if (target.CompareTag("B"))
        {
            _target = target.GetComponent<BossBase>().GetClosestTran(_trans.position);
        }
        else
        {
            _target = target.transform.childCount > 0 ? target.transform.GetChild(0) : target.transform;
        }
    }

    public void ResetTarget()
    {
        _target = null;
        if (gameObject.activeInHierarchy)
        {
            Init();
        }
    }

    private void Update()
    {
        if (_target == null) return;
        if (!_target.gameObject.activeInHierarchy)
        {
            _target = null;
            return;
        }
        var direct = _target.position - _trans.position;
        // The rocket's up points at the target, so its angle is the direction's angle minus 90.
        var angle = Mathf.Atan2(direct.y, direct.x) * Mathf.Rad2Deg - 90;
        var turnSpeed = _moveSpeed / _turnRadius * Mathf.Rad2Deg;
        _trans.eulerAngles = new Vector3(0, 0, Mathf.MoveTowardsAngle(_trans.eulerAngles.z, angle, turnSpeed * Time.deltaTime));
    }
}
