/*
 * An enemy bullet that flies along _moveDirect. After _changeTime seconds, it changes its current
 * speed by _changeSpeed each frame until it passes _limit, slowing or speeding according to
 * _changeType's sign.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BulletChangeSpeed : EnemyBulletMove
{
    public enum ChangeType
    {
        Slow = -1,
        Fast = 1
    }
    [SerializeField] private Vector3 _moveDirect;
    [SerializeField] private float _currentSpeed;
    [SerializeField] private float _changeTime;
    [SerializeField] private float _changeSpeed;
    [SerializeField] private float _limit;
    [SerializeField] private ChangeType _changeType;

    float timer;

    public override void Awake()
    {
        SetDirect(Vector2.down);
        base.Awake();
    }
    public void SetDirect(Vector2 direct)
    {
        _moveDirect = direct.normalized;
        _currentSpeed = MoveSpeed;
        // timer returns to zero only here.
        timer = 0;
    }
    public void SetSpeed(float newSpeed)
    {
        MoveSpeed = newSpeed;
        _currentSpeed = MoveSpeed;
        // A fixed slow-down: from speed 8, steps of 0.1 per frame take about 60 frames to reach 2,
        // starting 0.25 seconds in.
        _changeType = ChangeType.Slow;
        _changeTime = 0.25f;
        _changeSpeed = 0.1f;
        _limit = 2;
    }
    public override void Update()
    {
        Trans.position += _moveDirect * Time.deltaTime * _currentSpeed;
        base.Update();
        timer += Time.deltaTime;
        if(timer> _changeTime)
        {
            // && binds tighter than ||, so this stops at the limit only for the chosen direction.
            if (_currentSpeed <= _limit && _changeType == ChangeType.Slow || _currentSpeed >= _limit && _changeType == ChangeType.Fast) return;
            _currentSpeed += _changeSpeed * (int)_changeType;
        }
    }

    private void OnDisable()
    {
        _currentSpeed = MoveSpeed;
    }
}
