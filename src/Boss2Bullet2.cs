/*
 * Drives a laser-firing boss bullet in timed phases. For a random 0.5 to 0.7 seconds it moves
 * toward a fixed point. _delayActive seconds later it starts ShowLaser once on every listed laser
 * with this Duration. _totalDuration seconds after the move ends, it returns itself to the
 * EnemyBulletPool.
 */
using System.Collections.Generic;
using UnityEngine;
using Sydelio;
using Sydelio.Common;

public class Boss2Bullet2 : MonoBehaviour
{

    [SerializeField]
    private float _delayActive = 0.5f;

    [SerializeField]
    private float _totalDuration = 5f;

    [SerializeField]
    private float _speed = 2f;
    [SerializeField]
    private List<LaserScript> _lasers;

    private float _startTime;
    private bool _isActive;
    private bool _isFinish;
    private Transform _transform;
    private float _countTime2;
    private float _moveTime;

    public float Duration;

    private void Awake()
    {
        _transform = transform;
    }
    /// <summary>
    /// Clears the counters so a bullet reused from the pool replays every phase.
    /// </summary>
    void OnEnable()
    {
        _startTime = 0;
        _countTime2 = 0;
        _isActive = false;
        _isFinish = false;
        _moveTime = Random.Range(0.5f, 0.7f);
    }

    void Update()
    {
        _countTime2 += Time.deltaTime;
        if (_countTime2 <= _moveTime)
        {
            // The target is the world point (0, -_speed, 0) and the step is _speed per second:
            // with _speed 2 it heads to (0, -2, 0) at 2 units per second.
            _transform.position = Vector3.MoveTowards(_transform.position, Vector3.down * _speed, Time.deltaTime * _speed);
        }
        else
        {
            _startTime += Time.deltaTime;
            if (_isActive)
            {
                if (_startTime >= _totalDuration)
                {
                    Singleton<EnemyBulletPool>.Instance.Pool.Despawn(transform);
                }
            }
            else
            {
                if (_startTime >= _delayActive)
                {
                    _isActive = true;
                    foreach (var laser in _lasers)
                    {
                        laser.Duration = Duration;
                        // The coroutines run on this component, so they stop if this bullet's
                        // object is deactivated.
                        StartCoroutine(laser.ShowLaser());
                    }
                }
            }
        }
    }
}
