/*
 * Fires the ship's bat bullets and its super attack. AttackByButtlet reads the bullet layout for
 * the current rank and BulletLevel and spawns one bullet per entry. Outside Halloween mode,
 * StartNewSuper summons _redBatNum red bats. Each bat gets a distinct random path from _pathIndex,
 * optionally mirrored, and flies it on a DOTween path that repeats while the controller's super is
 * on.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using Sydelio;
using Sydelio.Common;

public class HalloweenPlayerAttack : PlayerAttack
{
    [SerializeField]
    [Header("New bullet")]
    private Transform _summonBat;
    
    [SerializeField]
    private List<int> _pathIndex;
    
    [SerializeField]
    private List<int> _curPathIndex;

    [SerializeField]
    private float _redBatDam;

    [SerializeField]
    private float _redBatSpeed;
    
    [SerializeField]
    private int _redBatNum;

    public override void AttackByButtlet()
    {
        // Halloween mode uses the rank-0 layout; other modes use the ship's Rank minus one.
        var rank =Service<GamePlayState>.Instance.ModePlay == ModePlay.Halloween ? 0 : MonoService<GameData>.Instance.CurrentAircraftData.Ships[PlayerIndex].Rank - 1;
        var buttletsInfo = BulletLevelsPositionData.BulletLvlByRank[rank].LvlPosInfors[BulletLevel].Infors;

        FireRate = BulletLevelsPositionData.BulletLvlByRank[rank].LvlPosInfors[BulletLevel].FireRate;

        for (int i = 0; i < buttletsInfo.Count; i++)
        {
            Bullet = _container.Spawn().transform;
            Bullet.position = AttackTrans.position + buttletsInfo[i].Offset;
            Bullet.rotation = Quaternion.Euler(buttletsInfo[i].Angle);
            // Damage is Damage times DamScale times RatIncrease: values of 10, 1.5 and 1 give 15.
            Bullet.GetComponent<PlayerBullet>().InitBullet(Damage * buttletsInfo[i].DamScale * RatIncrease, PlayerIndex, buttletsInfo[i].BulletIcon);
            Bullet.GetComponent<HalloweenBulletMove>().SetBullet(buttletsInfo[i].SpeedBullet,false);
            Bullet.localScale = Vector3.one * 0.5f * buttletsInfo[i].SizeScale;
        }
    }

    private void SetPath(Transform bullet,List<Vector3> movePath)
    {
        bullet.position = movePath[0];
        // The tween is speed-based, so _redBatSpeed is in units per second along a Catmull-Rom
        // curve. The bat faces slightly ahead on its path.
        bullet.DOPath(movePath.ToArray(), _redBatSpeed, PathType.CatmullRom, PathMode.TopDown2D, 10).SetSpeedBased()
            .SetEase(Ease.Linear).SetLookAt(0.1f).OnComplete(() =>
            {
                if (Controller.IsSuper)
                {
                    //Loop ~
                    SetPath(bullet,movePath);
                }
                else
                {
                    Singleton<BulletPool>.Instance.Pool.Despawn(bullet);
                }
            });
    }

    private void SummonRedBullet()
    {
        var bullet = Singleton<BulletPool>.Instance.Pool.Spawn(_summonBat).transform;
        bullet.GetComponent<PlayerBullet>().Dam = _redBatDam;
        // Speed 0 with the summoned flag tells HalloweenBulletMove to leave the movement to the
        // path tween.
        bullet.GetComponent<HalloweenBulletMove>().SetBullet(0,true);
        bool isFlipX = Random.value > 0.5f;
        // Integer Random.Range excludes the top value, and the chosen entry is removed, so the
        // bats in one super never reuse a list entry. _curPathIndex must therefore hold at least
        // _redBatNum entries.
        var pos = Random.Range(0, _curPathIndex.Count);
        var movePath = new List<Vector3>(isFlipX ? Singleton<PathManager>.Instance.Paths[_curPathIndex[pos]].FlipXPositions : Singleton<PathManager>.Instance.Paths[_curPathIndex[pos]].Positions);
        _curPathIndex.RemoveAt(pos);
        SetPath(bullet,movePath);
    }

    public override void StartNewSuper()
    {
        if (Service<GamePlayState>.Instance.ModePlay != ModePlay.Halloween)
        {
            // The path list is refilled at each super start, before any bat draws from it.
            _curPathIndex = new List<int>();
            _curPathIndex.AddRange(_pathIndex);
            if (BulletLevelsPositionData.BulletLvlByRank[MonoService<GameData>.Instance.CurrentAircraftData.Ships[PlayerIndex].Rank-1].IsChangeSuper)
            {
                for (int i = 0; i < _redBatNum; i++)
                {
                    SummonRedBullet();
                }
            }
        }
    }

    /// <summary>
    /// Ignores posY and passes 1f; AddFireEffect below likewise ignores its argument and passes
    /// -0.2f.
    /// </summary>
    protected override void AddTailEffect(float posY)
    {
        base.AddTailEffect(1f);
    }

    protected override void AddFireEffect(float deltaPos)
    {
        base.AddFireEffect(-0.2f);
    }
}
