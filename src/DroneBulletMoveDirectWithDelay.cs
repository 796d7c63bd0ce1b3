/*
 * Holds a drone bullet still for _delayTime seconds after each activation while its sprite fades
 * in over one second. After that it hands control to the straight-line mover.
 */
using System;
using DG.Tweening;
using UnityEngine;
using Random = UnityEngine.Random;

public class DroneBulletMoveDirectWithDelay : DroneBulletMoveDirect
{
    [SerializeField]
    private float _delayTime;

    [SerializeField]
    private SpriteRenderer _render;

    private bool _isMoving;

    private void OnEnable()
    {
        _isMoving = false;
        _render.DOKill(false);
        _render.color = GameDefine.WhileTranparent;
        _render.DOFade(1,1).SetEase(Ease.Linear);
        // The clock and _isMoving are reset here so the delay applies again each time a pooled
        // bullet is reused.
        _startTime = Time.time;
    }

    private float _startTime;
    
    public override void Update()
    {
        if (_isMoving)
        {
            base.Update();
            return;
        }

        // While the bullet waits, the base range check is skipped as well.
        if (Time.time - _startTime >= _delayTime)
        {
            _isMoving = true;
        }
    }
}
