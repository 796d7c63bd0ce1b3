/*
 * Drives a gun attached to Boss13 that counts as one of the boss's damageable parts. It takes its
 * health from the boss's GunHp, turns toward the player while IsRotate is set, and returns to a
 * looping idle after any other animation finishes. When a hit lands after its health has fallen
 * below zero, it hides itself and leaves the boss's part list. The last gun to leave drops the
 * shield and starts the boss's normal attack.
 */
using Spine;
using Spine.Unity;
using System.Collections.Generic;
using UnityEngine;

public class Boss13Gun : Enemy6
{
    [SerializeField]
    private Boss13 _boss13;
    [SerializeField]
    private bool _canAddTriggerDam;

    public Transform ShootPos;
    public SkeletonAnimation Anim;

    public override void Awake()
    {
        base.Awake();
        if (IsHasHpBar)
        {
            HpBar = transform.GetComponentInChildren<EnemyHpBar>();
        }
    }

    protected override void Start()
    {
        base.Start();
        CurHp = _boss13.GunHp;
        Hp = _boss13.GunHp;
        OnShootComplete();
    }

	public override void DampingEffect()
	{
	}

	public void Reborn()
    {
        transform.localRotation = Quaternion.Euler(0, 0, 0);
        gameObject.SetActive(true);
        Anim.state.SetAnimation(0, "animation", false);

        CurHp = _boss13.GunHp;
        HpBar.ResetProgress();

        // The first Reborn only sets the flag; from the second on, each rebirth adds the gun's
        // trigger part to the boss's part list.
        if (_canAddTriggerDam)
            _boss13.GetComponent<BossBase>().Part.Add(transform.GetComponentInChildren<EnemyTriggerDam>());
        else
            _canAddTriggerDam = true;

    }

    public override void TakeDamage(float dam, bool isIgnoreNoDamage = false)
    {
        DampingEffect();

        // The check comes before subtracting, so a hit only lowers health: 10 hit by 15 leaves -5,
        // and the next hit removes the gun; at exactly 0 it still subtracts.
        if (CurHp >= 0)
        {
            CurHp -= dam;
            HpBar.SetHpProgress();
        }
        else
        {
            gameObject.SetActive(false);
            SpawnDieEffect();
            var parts = _boss13.GetComponent<BossBase>().Part;
            parts.Remove(transform.GetComponentInChildren<EnemyTriggerDam>());

            // An empty part list after removal means no gun remains, which ends the shielded
            // phase.
            if (parts.Count == 0)
            {
                _boss13.Shield.DoDisappear();
                _boss13.DoNormalAtk();
            }
        }
    }

    private void OnShootComplete()
    {
        Anim.AnimationState.Complete += AnimationState_Complete;
    }

    private void AnimationState_Complete(TrackEntry trackEntry)
    {
        if (!Anim.AnimationName.Equals("Idle_01"))
        {
            Anim.state.SetAnimation(0, "Idle_01", true);
        }
    }

    public void Shoot()
    {
        Anim.state.SetAnimation(0, "Attack_01", false);
    }

    protected override void Update()
    {
        if (IsRotate)
        {
            var distance = Player.position - transform.position;
            // Adding 90 degrees points the gun's local -y axis at the player; a player straight
            // below gives -90 + 90 = 0 rotation.
            var angle = Mathf.Atan2(distance.y, distance.x) * Mathf.Rad2Deg + 90.0f;
            transform.eulerAngles = new Vector3(0, 0, angle);
        }
    }



}
