using UnityEngine;

/// <summary>
/// Moves the bullet along a direction in its own space, so a rotated bullet flies along its
/// rotation.
/// </summary>
public class BulletMoveDirect : BulletMove
{
    private Vector3 _moveDirect = Vector3.up;

    public void SetDirect(Vector2 direct, float speed)
    {
        _moveDirect = direct.normalized;
        MoveSpeed = speed;
    }

    public override void Update()
    {
        Trans.Translate(_moveDirect * MoveSpeed * Time.deltaTime);
        base.Update();
    }
}
