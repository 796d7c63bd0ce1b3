using System;
using UnityEngine;

/// <summary>
/// An enemy that turns to face the player while IsRotate.
/// </summary>
public class Enemy6 : EnemyBase
{
    public bool IsRotate = true;
    [NonSerialized]
    public Transform Player;

    protected virtual void Start()
    {
        if (PlayerController.Instance)
        {
            Player = PlayerController.Instance.transform;
        }
    }

    protected virtual void Update()
    {
        if (IsRotate && Player)
        {
            var distance = Player.position - _trans.position;
            // Adding 90 degrees points the enemy's downward axis at the player.
            var angle = Mathf.Atan2(distance.y, distance.x) * Mathf.Rad2Deg + 90.0f;
            _trans.eulerAngles = new Vector3(0, 0, angle);
        }
    }
}
