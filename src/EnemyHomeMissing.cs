/*
 * A homing bullet that re-aims at the player every frame for its first _timerFollowPlayer seconds
 * after each enable, then keeps its last heading.
 */
using UnityEngine;

public class EnemyHomeMissing : EnemyBulletMoveDirect
{
    [SerializeField] private float _timerFollowPlayer;
    [SerializeField] private float _angleMax;

    private float _timer;
    private Transform _target;
    public override void OnEnable()
    {
        base.OnEnable();
        _timer = 0;
        // The target is read again on every enable, so a pooled bullet chases the current player
        // instance.
        _target = PlayerController.Instance.transform;
    }

    public override void Update()
    {
        _timer += Time.deltaTime;
        if(_timer < _timerFollowPlayer)
        {
            FollowPlayer();
        }
        base.Update();
    }

    void FollowPlayer()
    {
        // A unit direction: base multiplies it by MoveSpeed.
        MoveDirect = (_target.position - Trans.position).normalized;
    }
}
