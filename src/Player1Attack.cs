/*
 * An attack whose super mode fires a vertical laser. NewSuper calls AttackByLaser with its own
 * _laserTime timer. Each call casts a box 15 units upward against the enemy layer, deals _dam to
 * the first hit at most once per FireRate, and redraws the beam and its particles. StartNewSuper
 * shows the laser only when the rank data allows a changed super, and EndNewSuper hides it.
 */
using Sydelio;
using Sydelio.Common;
using UnityEngine;
using UnityEngine.Purchasing;

public class Player1Attack : PlayerAttack
{
    [Header("For laser")]
    [SerializeField]
    private LineRenderer _laser;
    [SerializeField]
    private LayerMask _layerEnemy;
    [SerializeField]
    private Transform _hitParticle;
    [SerializeField]
    private Transform _effectLaser;
    [SerializeField]
    private float _timeLaserEffect;
    [SerializeField]
    private float _dam;
    [SerializeField]
    private float _laserWidth;
    [SerializeField]
    private float _fireRate;
    private float _laserTime;
    RaycastHit2D _hit;
    private float _timerEfx;

    public override void Start()
    {
        // Pre-grows the bullet pool to 100 and this ship's hit-effect pool to 40; the effect is
        // chosen by sibling position.
        base.Start();
        //Boost 
        Singleton<BulletPool>.Instance.Pool.GetPoolContainer(this.BulletPrefab).EnsureCapacity(100);
        Singleton<EffectPool>.Instance.Pool.GetPoolContainer(GameConfig.Instance.PlayerBulletHitEffects[transform.GetSiblingIndex()]).EnsureCapacity(40);
    }

    public override void AttackByLaser(ref float time)
    {
        Vector2 pos = _laser.transform.position;
        Vector2 size = Vector2.zero;
        //boxcast start
        size.y = 0.1f;
        _laser.startWidth = _laserWidth;
        // The cast box is 70% of the drawn width and 0.1 tall, so the damage area is narrower than
        // the visible beam.
        size.x = _laserWidth * 0.7f;
        _hit = Physics2D.BoxCast(pos, size, 0, Vector2.up, 15f, _layerEnemy);
        //boxcast end
        if (Time.time - time > FireRate)
        {
            time = Time.time;
            // The first tick uses whatever FireRate held before; later ticks use the laser's own
            // _fireRate.
            FireRate = _fireRate;
            if (_hit)
            {
                //get enemy part trigger dam
                var enemyTrigger = _hit.transform.GetComponent<EnemyTriggerDam>();
                //try take dam for enemy
                var enemyBase = enemyTrigger ? enemyTrigger.EnemyBase : _hit.transform.GetComponent<EnemyBase>();
                if (enemyBase)
                {
                    //if has enemy part trigger dam
                    if (enemyTrigger)
                    {
                        enemyTrigger.TakeDamage(_dam);
                    }
                    else
                    {
                        enemyBase.TakeDamage(_dam, false);
                    }
                }
                else if (_hit.transform.CompareTag("G"))
                {
                    //down enemy
                    var giftBox = _hit.transform.GetComponent<GiftBox>();
                    if (giftBox)
                    {
                        giftBox.OnHitBullet(_dam);
                    }
                }
            }
        }

        //for effect
        if (_hit)
        {
            _laser.SetPosition(1, Vector3.up * _hit.distance);
            Vector2 pointHit = _hit.point;
            // The particle is snapped to the beam's x, so it sits on the laser even when the box
            // touched the enemy off-center.
            pointHit.x = pos.x;
            Singleton<EffectPool>.Instance.Pool.Spawn(_hitParticle.transform).transform.position = pointHit;
        }
        else
        {
            _laser.SetPosition(1, Vector3.up * 15);
        }

        if (_timerEfx < Time.time - _timeLaserEffect)
        {
            _timerEfx = Time.time;
            if (_effectLaser)
            {
                //draw effect
                var pos1 = _laser.GetPosition(_laser.positionCount - 1);
                float length = pos1.y;

                Vector2 pointHit = transform.position;
                const float efxSpacing = 1.1f;
                // Places one particle per 1.1 units of beam: a full 15-unit beam gets 14, starting
                // 1.1 above the ship.
                for (float i = 0; i < length; i += efxSpacing)
                {
                    pointHit.y += efxSpacing;
                    Singleton<EffectPool>.Instance.Pool.Spawn(_effectLaser).transform.position = pointHit;
                }
            }
        }
    }

    protected override void NewSuper()
    {
        AttackByLaser(ref _laserTime);
    }

    public override void StartNewSuper()
    {
        // Rank is 1-based, so rank 1 reads entry 0.
        if (BulletLevelsPositionData.BulletLvlByRank[
            MonoService<GameData>.Instance.CurrentAircraftData.Ships[PlayerIndex].Rank - 1].IsChangeSuper)
        {
            _laser.gameObject.SetActive(true);
        }
    }

    public override void EndNewSuper()
    {
        _laser.gameObject.SetActive(false);
    }
}
