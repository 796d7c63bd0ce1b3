/*
 * Moves an enemy bullet in a straight line each frame and, once it has flown longer than _timeSlow
 * seconds, lowers its speed by _perSlow per second down to _minSlow. SetDirect restarts the flight
 * timer and resets speed to MoveSpeed, so it re-arms the slowdown. SetSpeed changes speed without
 * touching the timer.
 */
using UnityEngine;

public class BulletSlowDown : EnemyBulletMove
{
    [SerializeField] private Vector3 _moveDirect;
    [SerializeField] private float _currentSpeed;

    [SerializeField] private float _timeSlow;
    [SerializeField] private float _perSlow;
    [SerializeField] private float _minSlow;
    float timer;


    public override void Awake()
    {
        SetDirect(Vector2.up);
        base.Awake();
    }

    public void SetDirect(Vector2 direct)
    {
        _moveDirect = direct.normalized;
        _currentSpeed = MoveSpeed;
        timer = 0;
    }

    public void SetSpeed(float newSpeed)
    {
        MoveSpeed = newSpeed;
        _currentSpeed = MoveSpeed;
    }

    public override void Update()
    {
        Trans.position += _moveDirect * Time.deltaTime * _currentSpeed;
        base.Update();
        timer += Time.deltaTime;
        if(timer > _timeSlow)
        {
            // Once at or below the minimum, slowing stops, so a speed set below _minSlow stays
            // below it.
            if (_currentSpeed <= _minSlow)
            {
                return;
            }
            // Slows by _perSlow a second and stops at the minimum: speed 3, 1.5 a second, minimum
            // 2 ends at 2.
            _currentSpeed -= _perSlow * Time.deltaTime;
            if (_currentSpeed < _minSlow)
            {
                _currentSpeed = _minSlow;
            }
        }
    }
}
