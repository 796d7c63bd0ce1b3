/*
 * Moves a bullet in a straight world-space line at MoveSpeed along MoveDirect, which starts as up
 * and can be set from a vector or an angle.
 */
using UnityEngine;

public class EnemyBulletMoveDirect : EnemyBulletMove
{
    [SerializeField] protected Vector3 MoveDirect;
    public override void Awake()
    {
        SetDirect(Vector2.up);
        base.Awake();
    }
    public override void SetDirect(Vector2 direct, bool isNormalize = true)
    {
        // Without normalising, the vector's length scales the speed.
        MoveDirect = isNormalize? direct.normalized : direct;
    }

    public override void SetDirect(float angle)
    {
        // Degrees counter-clockwise from +x: 90 gives (0, 1).
        float radAngle = angle * Mathf.Deg2Rad;
        MoveDirect.x = Mathf.Cos(radAngle);
        MoveDirect.y = Mathf.Sin(radAngle);
    }

    public void SetSpeed(float newSpeed)
    {
        MoveSpeed = newSpeed;
    }

    public override void Update()
    {
        Trans.position += MoveDirect * Time.deltaTime * MoveSpeed;
        base.Update();
    }
}
