/*
 * A straight-moving bullet whose line's second point grows along y until it is _distance from the
 * origin.
 */
using UnityEngine;

public class EnemyLaserBullet : EnemyBulletMoveDirect
{
    [SerializeField] private LineRenderer _line;
    [SerializeField] private float _distance;

    public override void OnEnable()
    {
        _line.SetPosition(1, Vector3.zero);
    }
    public override void Update()
    {
        base.Update();
        var lineEnd = _line.GetPosition(1);
        if (lineEnd.magnitude < _distance)
        {
            // The growth rate is |MoveDirect|² × 10 per second, so a unit direction reaches a
            // _distance of 5 in half a second.
            lineEnd.y += MoveDirect.magnitude * Time.deltaTime * MoveDirect.magnitude * 10f;
            _line.SetPosition(1, lineEnd);
        }
    }
}
