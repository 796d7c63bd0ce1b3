/*
 * An attack that fires one or more continuous lasers as its normal shot. StartAttack picks a laser
 * set through ChangeBulletStyle. GetLaser then rebuilds parallel lists from that set's children:
 * renderer, hit, box origin, box size and last damage time. On each AttackByLaser call,
 * LaserSetting walks those lists: it casts a box per laser, damages what it hits on a per-laser
 * timer and cuts the beam at the hit. StartNewSuper and EndNewSuper swap which child set feeds the
 * lists, so GetLaser runs after every swap.
 */
using System.Collections.Generic;
using DG.Tweening;
using Sydelio;
using Sydelio.Common;
using UnityEngine;
using UnityEngine.Purchasing;

public class Player5Attack : PlayerAttack
{
    #region Laser 2 side
    [Header("For laser")]
    [SerializeField]
    private LineRenderer Laser;
    [SerializeField]
    private LayerMask _layerEnemy;
    [SerializeField]
    private Transform _hitParticle;
    [SerializeField]
    private Transform _effectLaser;
    [SerializeField]
    private float _timeLaserEffect;
    RaycastHit2D _hit;
    private float _timerEfx;
    #endregion

   #region Lasers bullet

    [Header("For lasers")]
    [SerializeField]
    private Transform _curLaser;
    [SerializeField]
    private Transform _oneLaser;
    [SerializeField]
    private Transform _twoLaser;
    [SerializeField]
    private Transform _superLaser;
    /// <summary>
    /// The number of children in the active set; after GetLaser, every _ls list holds exactly this
    /// many entries.
    /// </summary>
    [SerializeField]
    private int _laserNum;
    [SerializeField]
    private List<LineRenderer> _lsLasers;
    [SerializeField]
    private List<RaycastHit2D> _lsLaserHit;
    [SerializeField]
    private List<Vector2> _lsStartBox;
    [SerializeField]
    private List<Vector2> _lsSizeBox;
    [SerializeField]
    private List<float> _lsTime;

    void LaserSetting()
    {
        var rank = MonoService<GameData>.Instance.CurrentAircraftData.Ships[PlayerIndex].Rank - 1;
        var level = this.BulletLevelsPositionData.BulletLvlByRank[rank].LvlPosInfors[BulletLevel].Infors;
        FireRate = this.BulletLevelsPositionData.BulletLvlByRank[rank].LvlPosInfors[BulletLevel].FireRate;
        // Damage comes from the ship's upgrade data scaled by the first level entry only; no other
        // entry of the level is read here.
        var dam = MonoService<GameData>.Instance.ShipsUpgradeData.Ships[PlayerIndex].BulletDame * level[0].DamScale;
        for (int i = 0; i < _laserNum; i++)
        {
            _lsStartBox[i] = _lsLasers[i].transform.position;
            //boxcast set
            _lsLasers[i].startWidth = level[0].SizeScale;
            _lsSizeBox[i] = new Vector2(level[0].SizeScale * 0.7f, 0.1f);
            
            // Sets of fewer than four lasers cast straight up; sets of four or more cast along
            // each laser's own z rotation.
            if (_laserNum < 4)
            {
                _lsLaserHit[i] = Physics2D.BoxCast(_lsStartBox[i], _lsSizeBox[i], 0, Vector2.up, 15f, _layerEnemy);
            }
            else
            {
                //only fire bullet style have 4 bullets
                float angleZ = _lsLasers[i].transform.eulerAngles.z;
                // For angle z the direction is (-sin z, cos z): 0° gives (0, 1), straight up, and
                // 90° gives (-1, 0), left.
                Vector2 directionVector =
                    new Vector2(-Mathf.Sin(angleZ * Mathf.Deg2Rad), Mathf.Cos(angleZ * Mathf.Deg2Rad));
                _lsLaserHit[i] = Physics2D.BoxCast(_lsStartBox[i], _lsSizeBox[i], 0, directionVector, 15f, _layerEnemy);
            }

            if (_lsLaserHit[i])
            {
                // Each laser keeps its own time in _lsTime, so two lasers on one enemy each deal
                // damage once per FireRate.
                if (Time.time - _lsTime[i] > FireRate)
                {
                    _lsTime[i] = Time.time;
                    this.FireRate = this.BulletLevelsPositionData.BulletLvlByRank[rank].LvlPosInfors[BulletLevel].FireRate;
                    //get enemy part trigger dam
                    var enemyTrigger = _lsLaserHit[i].transform.GetComponent<EnemyTriggerDam>();
                    //try take dam for enemy
                    var enemyBase = enemyTrigger ? enemyTrigger.EnemyBase : _lsLaserHit[i].transform.GetComponent<EnemyBase>();
                    if (enemyBase)
                    {
                        //if has enemy part trigger dam
                        if (enemyTrigger)
                        {
                            enemyTrigger.TakeDamage(dam);
                        }
                        else
                        {
                            enemyBase.TakeDamage(dam, false);
                        }
                    }
                    else if (_lsLaserHit[i].transform.CompareTag("G"))
                    {
                        //down enemy
                        var giftBox = _lsLaserHit[i].transform.GetComponent<GiftBox>();
                        if (giftBox)
                        {
                           giftBox.OnHitBullet(dam);
                        }
                    }

                }


                //for effect

                _lsLasers[i].SetPosition(1, Vector3.up * _lsLaserHit[i].distance);
                Vector2 pointHit = _lsLaserHit[i].point;
                Singleton<EffectPool>.Instance.Pool.Spawn(_hitParticle.transform).transform.position = pointHit;
            }
            else
            {
                // With no hit, the beam is drawn to the full 15-unit cast range.
                _lsLasers[i].SetPosition(1, Vector3.up * 15);
            }
        }
    }
    #endregion
    public override void AttackByLaser(ref float time)
    {
     LaserSetting();
    }

    /// <summary>
    /// Disabling ends the attack through StopAttack rather than the base OnDisable.
    /// </summary>
    public override void OnDisable()
    {
        StopAttack();
    }

    public override void StartAttack()
    {
        base.StartAttack();
        // The lasers are rebuilt on each start, so the set matches the ship's current rank data.
        ChangeBulletStyle();
    }

    public override void StopAttack()
    {
        base.StopAttack();
    }

    protected override void ChangeBulletStyle()
    {
        var shipData = MonoService<GameData>.Instance.CurrentAircraftData.Ships[PlayerIndex];
        var lvlData = this.BulletLevelsPositionData.BulletLvlByRank[shipData.Rank - 1];
        // Ranks flagged IsChangeBulletStyle use the two-laser set and other ranks the single
        // laser; _curLaser remembers the choice for EndNewSuper.
        if (lvlData.IsChangeBulletStyle)
        {
            _curLaser = _twoLaser;
            _oneLaser.gameObject.SetActive(false);
            _twoLaser.gameObject.SetActive(true);
            GetLaser(_twoLaser);
        }
        else
        {
            _curLaser = _oneLaser;
            _oneLaser.gameObject.SetActive(true);
            _twoLaser.gameObject.SetActive(false);
            GetLaser(_oneLaser);
        }
    }

    void GetLaser(Transform laserSet)
    {
        // All lists are emptied and refilled in step, so index i names the same child in each;
        // only _lsLaserHit is created if it is null.
        _lsLasers.Clear();
        if (_lsLaserHit != null)
        {
            _lsLaserHit.Clear();
        }
        else
        {
            _lsLaserHit = new List<RaycastHit2D>(); 
        }
        _lsSizeBox.Clear();
        _lsStartBox.Clear();
        _lsTime.Clear();
        _laserNum = GameHelper.GetAllChilds(laserSet).Count;
        for (int i = 0; i < _laserNum; i++)
        {
            _lsLasers.Add(laserSet.GetChild(i).GetComponent<LineRenderer>());
            // Width starts at zero, so a laser stays invisible until LaserSetting sets its width
            // from the level data.
            _lsLasers[i].startWidth = 0;
            _lsLaserHit.Add(new RaycastHit2D());
            _lsSizeBox.Add(new Vector2());
            _lsStartBox.Add(new Vector2());
            _lsTime.Add(0);
        }
    }

    public override void StartNewSuper()
    {
       var lvlData = this.BulletLevelsPositionData.BulletLvlByRank[MonoService<GameData>.Instance.CurrentAircraftData.Ships[PlayerIndex].Rank - 1];
        // Ranks without IsChangeBulletStyle keep their current lasers during super. Other ranks
        // switch to the super set, or to the single laser when IsChangeSuper is off.
        if (lvlData.IsChangeBulletStyle)
        {
            if (lvlData.IsChangeSuper)
            {
                _curLaser.gameObject.SetActive(false);
                _superLaser.gameObject.SetActive(true);
                GetLaser(_superLaser);
               
            }
            else
            {
                _curLaser.gameObject.SetActive(false);
                _oneLaser.gameObject.SetActive(true);
                GetLaser(_oneLaser);
            }
        }
    }

    public override void EndNewSuper()
    {
        var lvlData = this.BulletLevelsPositionData.BulletLvlByRank[MonoService<GameData>.Instance.CurrentAircraftData.Ships[PlayerIndex].Rank - 1];
        // StartNewSuper leaves _curLaser untouched, so this restores the pre-super set; the single
        // laser stays on only when it is that set.
        _curLaser.gameObject.SetActive(true);
        _superLaser.gameObject.SetActive(false);
        _oneLaser.gameObject.SetActive(!lvlData.IsChangeBulletStyle);
        GetLaser(_curLaser);
    }

}
