using System;
using Sydelio;
using Sydelio.Common;
using UnityEngine;

/// <summary>
/// Base of the ship weapons: the fire loop of Update and the super. A ship fires the bullet
/// layout of its rank and bullet level every FireRate, or, when IsLaser, calls AttackByLaser every
/// frame. The super runs from PlayerController.IsSuper for the rank's SuperTime.
/// </summary>
public class PlayerAttack : MonoBehaviour
{
    public GameObject BulletPrefab;
    public BulletLevelsPositionData BulletLevelsPositionData;
    public Transform AttackTrans;
    public GameObject EfxMaxPow;
    // Laser ships (Player5) fire through AttackByLaser every frame instead of bullets.
    public bool IsLaser;

    [NonSerialized]
    public int PlayerIndex;
    [NonSerialized]
    public int BulletLevel;
    [NonSerialized]
    public float Damage;
    [NonSerialized]
    public float FireRate;
    // Damage multiplier; the super raises it for the ships that keep the base super.
    [NonSerialized]
    public float RatIncrease = 1;
    [NonSerialized]
    public bool IsAttacking;
    [NonSerialized]
    public PlayerController Controller;
    [NonSerialized]
    public Transform Bullet;

    [SerializeField]
    private GameObject _tailEffect;
    [SerializeField]
    private float _superRatIncrease = 2;

    protected PoolContainer _container;
    protected float _attackTime;
    private bool _isSuperRunning;
    private float _superStartTime;

    protected virtual void Awake()
    {
        Controller = GetComponentInParent<PlayerController>();
    }

    public virtual void Start()
    {
        _container = Singleton<BulletPool>.Instance.Pool.GetPoolContainer(BulletPrefab);
    }

    public virtual void OnEnable()
    {
        // A ship comes in without the super visuals; Update shows them again while super.
        EfxMaxPow.SetActive(false);
        _tailEffect.SetActive(false);
    }

    public virtual void OnDisable()
    {
        StopAttack();
    }

    protected virtual void Update()
    {
        if (!IsAttacking) return;
        SuperAttack();
        if (Controller.IsSuper ^ EfxMaxPow.activeSelf)
        {
            EfxMaxPow.SetActive(Controller.IsSuper);
        }

        if (IsLaser)
        {
            AttackByLaser(ref _attackTime);
        }
        else if (Time.time - _attackTime > FireRate)
        {
            _attackTime = Time.time;
            AttackByButtlet();
            AddFireEffect(-0.25f);
        }
    }

    public virtual void StartAttack()
    {
        Damage = MonoService<GameData>.Instance.ShipsUpgradeData.Ships[PlayerIndex].BulletDame;
        IsAttacking = true;
        AddTailEffect(0.9f);
    }

    public virtual void StopAttack()
    {
        IsAttacking = false;
        if (_isSuperRunning)
        {
            _isSuperRunning = false;
            EndNewSuper();
        }
        _tailEffect.SetActive(false);
    }

    /// <summary>
    /// Starts the super on the rising edge of PlayerController.IsSuper, runs NewSuper every frame
    /// for ranks with a changed super, and ends it after the rank's SuperTime or when IsSuper drops.
    /// </summary>
    protected void SuperAttack()
    {
        if (Controller.IsSuper && !_isSuperRunning)
        {
            _isSuperRunning = true;
            _superStartTime = Time.time;
            StartNewSuper();
        }
        if (!_isSuperRunning) return;

        var lvlData = BulletLevelsPositionData.BulletLvlByRank[GetRank()];
        if (!Controller.IsSuper || Time.time - _superStartTime > lvlData.SuperTime)
        {
            _isSuperRunning = false;
            Controller.IsSuper = false;
            EndNewSuper();
            return;
        }
        if (lvlData.IsChangeSuper)
        {
            NewSuper();
        }
    }

    public virtual void AttackByButtlet()
    {
        AttackByButtlet(1f);
    }

    /// <summary>
    /// Fires one volley of the layout for the current rank and BulletLevel from AttackTrans.
    /// </summary>
    public virtual void AttackByButtlet(float bulletScale = 1)
    {
        var rank = GetRank();
        var level = BulletLevelsPositionData.BulletLvlByRank[rank].LvlPosInfors[BulletLevel];
        FireRate = level.FireRate;
        for (int i = 0; i < level.Infors.Count; i++)
        {
            var infor = level.Infors[i];
            Bullet = _container.Spawn().transform;
            Bullet.position = AttackTrans.position + infor.Offset;
            Bullet.rotation = Quaternion.Euler(infor.Angle);
            Bullet.GetComponent<PlayerBullet>().InitBullet(Damage * infor.DamScale * RatIncrease, PlayerIndex, infor.BulletIcon);
            Bullet.GetComponent<BulletMoveDirect>().SetDirect(Vector2.up, infor.SpeedBullet);
            Bullet.localScale = Vector3.one * infor.SizeScale * bulletScale;
        }
    }

    /// <summary>
    /// A laser ship without its own laser fires bullets at the fire rate; time is the caller's
    /// timer and is moved on each shot.
    /// </summary>
    public virtual void AttackByLaser(ref float time)
    {
        if (Time.time - time > FireRate)
        {
            time = Time.time;
            AttackByButtlet();
        }
    }

    /// <summary>
    /// Runs every frame of a changed super (rank IsChangeSuper); ships with such a super override it.
    /// </summary>
    protected virtual void NewSuper()
    {
    }

    public virtual void StartNewSuper()
    {
        RatIncrease = _superRatIncrease;
    }

    public virtual void EndNewSuper()
    {
        RatIncrease = 1;
    }

    /// <summary>
    /// Ships that switch their weapon set by rank (IsChangeBulletStyle) override it.
    /// </summary>
    protected virtual void ChangeBulletStyle()
    {
    }

    protected virtual void AddFireEffect(float deltaPos)
    {
        var efx = Singleton<EffectPool>.Instance.Pool
                .Spawn(GameConfig.Instance.PlayerFireEffects[transform.GetSiblingIndex()]).transform;
        efx.parent = transform;
        efx.position = transform.position + Vector3.up * deltaPos;
    }

    protected virtual void AddTailEffect(float posY)
    {
        _tailEffect.transform.localPosition = Vector3.down * posY;
        _tailEffect.SetActive(true);
    }

    private int GetRank()
    {
        return MonoService<GameData>.Instance.CurrentAircraftData.Ships[PlayerIndex].Rank - 1;
    }
}
