using System;
using DG.Tweening;
using Sydelio;
using Sydelio.Common;
using UnityEngine;

/// <summary>
/// The health of an enemy (its row in EnemiesData is Index). Damage is ignored while NoDam. When
/// the health runs out the enemy scores, shows its die effect and leaves the pool, then the killed
/// listeners run once and are cleared.
/// </summary>
public class EnemyBase : MonoBehaviour
{
    public int Index;
    public float Hp;
    public float CurHp;
    public bool NoDam;
    public bool IsHasHpBar;
    public EnemyHpBar HpBar;

    public event Action OnEnemyHitDam;

    [SerializeField]
    private int _dieEffectIndex;

    protected Transform _trans;
    private Vector3 _originScale;
    private float _baseHp;
    private Action _onKilled;

    public virtual void Awake()
    {
        _trans = transform;
        _originScale = _trans.localScale;
    }

    protected virtual void OnDisable()
    {
        // Listeners belong to one life; a pooled enemy gets them again when it is spawned.
        _onKilled = null;
        _trans.DOKill();
        _trans.localScale = _originScale;
    }

    public virtual void InitHp(EnemyData data)
    {
        _baseHp = data.Hp;
        Hp = data.Hp;
        CurHp = Hp;
        if (IsHasHpBar) HpBar.ResetProgress();
    }

    /// <summary>
    /// Sets the boss battle's extra health on top of the health from InitHp, so giving the same
    /// extra again does not add it twice.
    /// </summary>
    public void AddHealthExtraBossBattleMode(float extra)
    {
        Hp = _baseHp + extra;
        CurHp = Hp;
    }

    public void AddOnKilledListener(Action listener)
    {
        _onKilled += listener;
    }

    public virtual void TakeDamage(float dam, bool isIgnoreNoDamage = false)
    {
        if (CurHp <= 0) return;
        if (NoDam && !isIgnoreNoDamage) return;

        CurHp -= dam;
        DampingEffect();
        if (IsHasHpBar) HpBar.SetHpProgress();
        OnEnemyHitDam?.Invoke();
        if (CurHp <= 0)
        {
            var killed = _onKilled;
            _onKilled = null;
            OnKilled();
            killed?.Invoke();
        }
    }

    /// <summary>
    /// A short squeeze of the enemy as hit feedback.
    /// </summary>
    public virtual void DampingEffect()
    {
        _trans.localScale = _originScale * 0.9f;
        _trans.DOScale(_originScale, 0.1f);
    }

    public void SpawnDieEffect()
    {
        var effect = Singleton<EffectPool>.Instance.Pool.Spawn(GameConfig.Instance.EnemyDieEffects[_dieEffectIndex]).transform;
        effect.position = _trans.position;
    }

    protected virtual void OnKilled()
    {
        var score = MonoService<GameData>.Instance.EnemiesData.Datas[Index].Score;
        Service<GamePlayState>.Instance.AddInGameScore(score);
        Singleton<ScoreJumpPool>.Instance.SpawnScore().ShowScore(score, _trans.position);
        SpawnDieEffect();
        Despawn();
    }

    protected void Despawn()
    {
        Singleton<EnemyPool>.Instance.Pool.Despawn(_trans);
    }
}
