/*
 * An attack that runs two weapons from its own Update. The normal volley is scaled to 0.7 and held
 * back during super mode; the special volley runs on a separate timer and keeps firing through
 * super. Both read pattern data from _specialBulletData. Normal shots go through the base pool
 * container and special ones through _specialContainer, which Start fetches and which must exist
 * before Update first calls SpecialAttack.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Sydelio;
using Sydelio.Common;
using UnityEngine;

/// <summary>
/// Dạng bắn 8
/// [AttackByButtlet] Bắn gồm nhiều viên đạn 
/// </summary>
public class Player8Attack : PlayerAttack
{
    [Header("Special attack")]
    [SerializeField]
    private GameObject _specialBullet;
    [SerializeField]
    private BulletLevelsPosition2TypeData _specialBulletData;
    /// <summary>
    /// Both start at 0, so the first attacking Update fires a special volley straight away, after
    /// which SpecialAttack sets the real rate.
    /// </summary>
    private float _specialFireRate;
    private float _specialAtkTime;
    private PoolContainer _specialContainer;
    [SerializeField]
    private Color _defaultColor;
    [SerializeField]
    private Color _changedColor;

    public override void Start()
    {
        base.Start();
        _specialContainer = Singleton<BulletPool>.Instance.Pool.GetPoolContainer(_specialBullet);
    }

    IEnumerator TurnOffSuper()
    {
        yield return Yielders.Get(1f);
        // Clears super mode one second after the coroutine starts.
        PlayerController.Instance.IsSuper = false;
    }

    void SpecialAttack()
    {
        var rank = MonoService<GameData>.Instance.CurrentAircraftData.Ships[PlayerIndex].Rank - 1;
        var Level = _specialBulletData.BulletLvlByRank2Type[rank].LvlPosInfors[BulletLevel].Infors;
        _specialFireRate = _specialBulletData.BulletLvlByRank2Type[rank].LvlPosInfors[BulletLevel].FireRate;
        for (int i = 0; i < Level.Count; i++)
        {
            var bullet = _specialContainer.Spawn().transform;
            bullet.position = AttackTrans.position + Level[i].Offset;
            bullet.rotation = Quaternion.Euler(Level[i].Angle);
            bullet.GetComponent<PlayerBullet>().InitBullet(this.Damage * Level[i].DamScale * RatIncrease, PlayerIndex);
            // Special bullets are drawn at 20% of the pattern size with their child hidden; at
            // BulletLevel 10 they grow to 50% over 0.2 seconds and show the child.
            float scaleBullet = 0.2f;
            bullet.GetComponent<BulletMoveDirect>().SetDirect(Vector2.up, Level[i].SpeedBullet);
            bullet.GetChild(0).gameObject.SetActive(false);
            bullet.localScale = Vector3.one * Level[i].SizeScale * scaleBullet;
            //change color
            bullet.GetComponent<SpriteRenderer>().color = rank > 2 ? _changedColor : _defaultColor;
            if (BulletLevel == 10)
            {
                scaleBullet = 0.5f;
                bullet.GetChild(0).gameObject.SetActive(true);
                bullet.DOScale(Vector3.one * Level[i].SizeScale * scaleBullet, 0.2f);
                bullet.GetChild(0).DOScale(Vector3.one * Level[i].SizeScale * scaleBullet, 0.2f);
            }
        }

    }

    protected override void AddTailEffect(float posY)
    {
        // The requested height is ignored; the tail effect is always placed at 1.1.
        base.AddTailEffect(1.1f);
    }

    public override void AttackByButtlet(float bulletScale = 1)
    {
        var rank = MonoService<GameData>.Instance.CurrentAircraftData.Ships[PlayerIndex].Rank - 1;
        var Level = _specialBulletData.BulletLvlByRank[rank].LvlPosInfors[BulletLevel].Infors;
        this.FireRate = _specialBulletData.BulletLvlByRank[rank].LvlPosInfors[BulletLevel].FireRate;
        for (int i = 0; i < Level.Count; i++)
        {
            Bullet = _container.Spawn().transform;
            Bullet.transform.position = AttackTrans.position + Level[i].Offset;
            Bullet.transform.rotation = Quaternion.Euler(Level[i].Angle);
            Bullet.GetComponent<PlayerBullet>().InitBullet(this.Damage * Level[i].DamScale * RatIncrease, PlayerIndex, Level[i].BulletIcon);
            Bullet.GetComponent<BulletMoveDirect>().SetDirect(Vector2.up, Level[i].SpeedBullet);
            // bulletScale multiplies the pattern size, so Update's 0.7 draws a pattern entry of
            // 0.5 at 0.35.
            Bullet.localScale = Vector3.one * Level[i].SizeScale * bulletScale;
        }
    }

    protected override void Update()
    {
        if (!IsAttacking) return;
        SuperAttack();
        //set efx max power
        if (PlayerController.Instance.IsSuper ^ EfxMaxPow.activeSelf)
        {
            EfxMaxPow.SetActive(PlayerController.Instance.IsSuper);
        }

        if (Time.time - _attackTime > FireRate && !PlayerController.Instance.IsSuper)
        {
            _attackTime = Time.time;
            AttackByButtlet(0.7f);
            //add fire again
            AddFireEffect(-0.25f);
        }
        if (Time.time - _specialAtkTime > _specialFireRate)
        {
            _specialAtkTime = Time.time;
            SpecialAttack();
            AddFireEffect(-0.25f);
        }
    }

}
