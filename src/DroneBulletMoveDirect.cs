/*
 * Moves a drone bullet in a straight line at MoveSpeed, then runs the base range check.
 */
using DG.Tweening;
using UnityEngine;
using Random = UnityEngine.Random;

public class DroneBulletMoveDirect : DroneBulletMove
{
    private Vector3 _moveDirect;

    public override void Awake()
    {
        SetDirect(Vector2.up);
        base.Awake();
    }

    public void SetDirect(Vector2 direct)
    {
        // The velocity is fixed here from the current MoveSpeed. Later changes to MoveSpeed apply
        // only after SetDirect is called again.
        _moveDirect = direct.normalized * MoveSpeed;
    }

    public override void Update()
    {
        // Translate uses the bullet's local axes, so the bullet's rotation turns this direction.
        Trans.Translate(_moveDirect * Time.deltaTime);
        base.Update();
    }
}
