using UnityEngine;

public class EnemyLaserBullet : EnemyBulletMoveDirect
{
    [SerializeField] private LineRenderer _line;
    [SerializeField] private float _distance;

    /// <summary>
    /// Skips base.OnEnable, so MoveSpeed is not reset for reuse.
    /// </summary>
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
            float temp1 = MoveDirect.magnitude * Time.deltaTime;
            // The line grows at ten times the squared direction size until it reaches _distance.
            lineEnd.y += temp1 * MoveDirect.magnitude * 10f;
            _line.SetPosition(1, lineEnd);
        }
    }
}
