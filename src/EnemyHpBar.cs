using UnityEngine;

/// <summary>
/// The health bar above an enemy: its fill is scaled in x to the enemy's CurHp / Hp.
/// </summary>
public class EnemyHpBar : MonoBehaviour
{
    [SerializeField]
    private Transform _fill;

    private EnemyBase _enemy;

    public void ResetProgress()
    {
        SetProgress(1);
    }

    public void SetHpProgress()
    {
        if (!_enemy)
        {
            _enemy = GetComponentInParent<EnemyBase>();
        }
        SetProgress(_enemy.CurHp / _enemy.Hp);
    }

    private void SetProgress(float progress)
    {
        var scale = _fill.localScale;
        scale.x = progress;
        _fill.localScale = scale;
    }
}
