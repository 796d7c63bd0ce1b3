using UnityEngine;

/// <summary>
/// Always faces along direct, moving sideways on its right while turning.
/// </summary>
public class EnemyHorizonBullet : EnemyBulletMove
{
    [SerializeField] private float _speedRotate = 30;

    public override void SetDirect(Vector2 direct, bool isNormalize = true)
    {
        // Subtracts 90 so the sprite's up axis lines up with direct.
        Trans.eulerAngles = Vector3.forward * (GameHelper.GetAngle(direct) - 90f);
    }
    public override void SetDirect(float angle)
    {
        Trans.eulerAngles = Vector3.forward * angle;
    }

    public override void Update()
    {
        //Ex1: how trans in x,y direction  - use Translate or add position when move
        Trans.Translate((Vector3.down * MoveSpeed + Vector3.right) * Time.deltaTime);

        //Ex2: how rotate  - use Rotate
        Trans.Rotate(-Vector3.back, _speedRotate * Time.deltaTime);
        base.Update();
    }
}
