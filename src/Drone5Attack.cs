/*
 * Drives a pulsed beam that strikes the closest enemy. StartAttack activates the object, and
 * Attack starts or restarts the RunAttack coroutine. That coroutine loops while IsAttacking: it
 * waits, picks a target, points the line at it, deals Damage, keeps the beam shown briefly, then
 * hides it. Update re-aims the line end and the effect at the stored point every frame, so the
 * beam tracks a moving target while shown. _target is what takes damage; _position is where the
 * beam ends.
 */
using System.Collections;
using System.Collections.Generic;
using Sydelio.Common;
using UnityEngine;
using Random = System.Random;

public class Drone5Attack : DroneAttack
{
    [SerializeField]
    private LineRenderer _line;
    
    [SerializeField]
    private GameObject _effect1;

    private Transform _target;

    private Transform _position;
    
    private Transform _transform;

    private Coroutine _runFire;

    private void Awake()
    {
        _transform = transform;
    }

    protected  void OnEnable()
    {
        _line.enabled = false;
        _effect1.gameObject.SetActive(false);
    }
    
    public void OnDisable()
    {
        _line.enabled = false;
        _effect1.gameObject.SetActive(false);
    }

    public override void StartAttack()
    {
        // Activating first matters because Attack only starts the coroutine when the object is
        // active in the hierarchy.
        base.StartAttack();
        Attack();
    }

    public override void Attack()
    {
        if (gameObject.activeInHierarchy)
        {
            if (_runFire == null)
            {
                _runFire = StartCoroutine(RunAttack());
            }
            else
            {
                // Any loop already running on this component is stopped before a new one starts,
                // so a restart does not leave two loops firing.
                StopAllCoroutines();
                _runFire = StartCoroutine(RunAttack());
            }
        }
        
    }


    public override void Update()
    {
        if (_position != null)
        {
            _line.SetPosition(1, _position.position - _transform.position);
        }
        else
        {
            _line.SetPosition(1, Vector3.up*15);
        }
        _effect1.transform.position = _transform.position + _line.GetPosition(1);
    }

    private IEnumerator RunAttack()
    {
        // IsAttacking is checked once per pass, so after StopAttack the current pass still
        // finishes. Each pass yields Yielders.Get(FireRate) before striking and Yielders.Get(0.1f)
        // while the beam is visible.
        while (IsAttacking)
        {
            yield return Yielders.Get(FireRate);

            var target = Singleton<EnemyPool>.Instance.FindClosest(_transform.position);

            // When no enemy is found, _target and _position keep the previous pass's values, and
            // the beam is still shown.
            if (target != null)
            {
                _target = target.transform;
                // Targets not tagged B are aimed at through their first child. For tag B, the
                // boss's closest transform serves as both the hit target and the beam end.
                if (!_target.CompareTag("B"))
                {
                    _position = _target.GetChild(0);
                }
                else
                {
                    var boss = _target.GetComponent<BossBase>();
                    _target = _position = boss.GetClosestTran(_transform.position);
                }
            } 
            
            _line.enabled = true;
            _effect1.gameObject.SetActive(true);
            
            if (_position != null)
            {
                _line.SetPosition(1, _position.position - _transform.position);
            }
            else
            {
                _line.SetPosition(1, Vector3.up*15);
            }
            _effect1.transform.position = _transform.position + _line.GetPosition(1);

            if(_target && _target.gameObject.activeInHierarchy)
            {
                // Damage goes to the first of EnemyTriggerDam, EnemyBase or GiftBox found on the
                // target, in that order.
                var enemyTriggerDam = _target.transform.GetComponent<EnemyTriggerDam>();
                if (enemyTriggerDam)
                {
                    enemyTriggerDam.EnemyBase.TakeDamage(Damage);
                }
                else
                {
                    var enemyBase = _target.transform.GetComponent<EnemyBase>();
                    if (enemyBase)
                    {
                        enemyBase.TakeDamage(Damage);
                    }
                    else
                    {
                        var gift = _target.transform.GetComponent<GiftBox>();
                        if (gift)
                        {
                            gift.OnHitBullet(Damage);
                        }
                    }
  
                }
            }

            yield return Yielders.Get(0.1f);
            
            _line.enabled = false;
            _effect1.gameObject.SetActive(false);
        }
    }
}
