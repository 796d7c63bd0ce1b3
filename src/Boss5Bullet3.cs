/*
 * A boss bullet that drifts down, then bursts into rotating rings of bullet fans. After a random
 * 0.5 to 1 seconds of moving along its local down axis, it alternates between waiting _delayActive
 * seconds and firing a volley. After the last volley and one more wait, it returns itself to the
 * EnemyBulletPool.
 */
using Sydelio;
using Sydelio.Common;
using UnityEngine;

public class Boss5Bullet3 : MonoBehaviour
{
    public Transform BulletPre;
    public float Speed;
    [Header("MODIFIED START BULLET")]
    [SerializeField] private float _delayActive = 1f;

    [Header("NODIFIED ATTACK")]
    [SerializeField]
    private int _numberFire = 3;

    [SerializeField]
    private float _angleDiff = 30f;

    private int _currentFire;
    public int NumberBullet;
    public float NumberDirection;
    private float _startTime;
    private bool _isActive;
    private bool _isFinish;
    private float _anglePerDirection;
    private float _previousDirection;
    private Transform _transform;
    private float _countTime2;
    private float _moveTime;
    

    void OnEnable()
    {
        _startTime = 0;
        _countTime2 = 0;
        _currentFire = 0;
        _previousDirection = 0;
        _isActive = false;
        _transform = transform;
        _moveTime = Random.Range(0.5f, 1f);
    }

    void Start()
    {
        // Computed once per component, so NumberDirection must be set before the first activation.
        // Four directions give 90 degrees.
        _anglePerDirection = 360f / NumberDirection;
    }

    void Update()
    {
        _countTime2 += Time.deltaTime;
        if (_countTime2 <= _moveTime)
        {
            _transform.Translate(Vector3.down * Speed * Time.deltaTime);
        }
        else
        {
            _startTime += Time.deltaTime;
            if (_isActive)
            {
                // This test allows _numberFire + 1 volleys. With 3, volleys fire at counts 0
                // through 3, which makes four.
                if (_currentFire <= _numberFire)
                {
                    _currentFire++;
                    Fire();
                    _isActive = false;
                }
                else
                {
                    Singleton<EnemyBulletPool>.Instance.Pool.Despawn(transform);
                }
            }
            else
            {
                if (_startTime >= _delayActive)
                {
                    _startTime = 0;
                    _isActive = true;
                }
            }
        }
    }

    private void Fire()
    {
        for (var i = 0; i < NumberDirection; i++)
        {
            StartFire(_previousDirection + _anglePerDirection);

            _previousDirection += _anglePerDirection;
        }

        // The extra half step turns each volley by half a gap. With 4 directions, the first volley
        // aims at 90, 180, 270 and 360 degrees and the next at 135, 225, 315 and 405.
        _previousDirection += _anglePerDirection / 2f;
    }

    /// <summary>
    /// The start - fire.
    /// </summary>
    /// <param name='startAngle'>
    /// Start angle.
    /// </param>
    private void StartFire(float startAngle)
    {
        // Bullets start _angleDiff below the given angle and step by twice _angleDiff divided by
        // NumberBullet. With 30 and 3, the step is 20 and the offsets are -30, -10 and +10.
        var angleToDirection = (_angleDiff * 2) / NumberBullet;
        Vector2 direction = Vector2.zero;

        startAngle -= _angleDiff;
        Transform obj;
        var trans = transform;
        for (var j = 0; j < NumberBullet; j++)
        {
            direction.y = Mathf.Sin(startAngle * Mathf.Deg2Rad);
            direction.x = Mathf.Cos(startAngle * Mathf.Deg2Rad);
            obj = Singleton<EnemyBulletPool>.Instance.Pool.Spawn(BulletPre).transform;
            obj.position = trans.position;
            // BulletPre must carry an EnemyBulletMoveDirect component.
            obj.GetComponent<EnemyBulletMoveDirect>().SetDirect(direction.normalized);

            startAngle += angleToDirection;
        }
    }
}
