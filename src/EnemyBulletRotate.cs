/*
 * Makes a bullet loop in circles while drifting along MoveDirect.
 */
using UnityEngine;

public class EnemyBulletRotate : EnemyBulletMoveDirect
{
    [SerializeField] protected float _speedRotate;
    [SerializeField] protected float _rotateMass = 3f;

    public override void Awake()
    {
        SetDirect(Vector2.up);
        base.Awake();
    }
    public override void Update()
    {
        // Stepping _speedRotate / _rotateMass forward while turning _speedRotate degrees per
        // second traces a circle of radius 180 / (π × _rotateMass), about 19 units at 3.
        // base.Update adds MoveSpeed more drift.
        Trans.Translate(Vector3.up * Time.deltaTime * _speedRotate / _rotateMass);
        Trans.Rotate(Vector3.back, _speedRotate * Time.deltaTime);
        Trans.position += MoveDirect * Time.deltaTime;
        base.Update();
    }
}
