/*
 * Drives a continuous upward laser for one drone. StartAttack activates the object and switches
 * the laser on. Each Update then raycasts straight up, draws the beam to the hit point or to its
 * full length, and moves the impact effect to the beam's end. It deals Damage to the hit enemy or
 * gift box at most once per FireRate. Update replaces the base timer, so the base class does not
 * call Attack here.
 */
using UnityEngine;

public class Drone2Attack : DroneAttack
{
    [SerializeField]
    private float _duration = 1f;
    
    [SerializeField]
    private LineRenderer _lineRenderer;
    
    [SerializeField]
    private Transform _effect;

    [SerializeField]
    private float _laserLeng = 15;

    [SerializeField]
    private LayerMask _layerMask;

    private bool _isLaserOn;

    private Transform _transform;

    private RaycastHit2D _hit;

    private void Awake()
    {
        _transform = transform;
    }

    public void OnEnable()
    {
        _lineRenderer.enabled = false;
        _effect.gameObject.SetActive(false);
    }

    private void OnDisable()
    {
        _lineRenderer.enabled = false;
        _effect.gameObject.SetActive(false);
    }


    /// <summary>
    /// The beam is stretched every frame, but damage is rate-limited by AttackTime. With FireRate
    /// 0.5, a target the beam touches continuously is hit roughly twice per second.
    /// </summary>
    public override void Update()
    {
        if (!IsAttacking) return;

        if (_isLaserOn)
        {
            _hit = Physics2D.Raycast(_transform.position, Vector3.up, _laserLeng, _layerMask);
            if (_hit.collider == null)
            {
                _lineRenderer.SetPosition(1, Vector3.up * _laserLeng);
            }
            else
            {
                _lineRenderer.SetPosition(1, (Vector3) _hit.point - _transform.position);
                if (Time.time - AttackTime > FireRate)
                {
                    AttackTime = Time.time;

                    var enemyTriggerDam = _hit.transform.GetComponent<EnemyTriggerDam>();
                    if (enemyTriggerDam)
                    {
                        enemyTriggerDam.EnemyBase.TakeDamage(Damage);
                    }
                    else
                    {
                        var gift = _hit.transform.GetComponent<GiftBox>();
                        if (gift)
                        {
                            gift.OnHitBullet(Damage);
                        }
                    }
                }
            }

            _effect.position = _transform.position + _lineRenderer.GetPosition(1);
        }
    }
    
    public override void StartAttack()
    {
        // Activation comes first because it fires OnEnable, which hides the line and effect.
        // Attack must run after it, or the visuals would be switched off again.
        base.StartAttack();
        Attack();
    }
    
    public override void Attack()
    {
        _isLaserOn = true;
        _lineRenderer.enabled = true;
        _effect.gameObject.SetActive(true);
    }

}
