/*
 * Runs a boss that alternates a shielded phase with an attack phase. StartAttack and CreateShield
 * raise the shield and start an endless loop in which each active gun fires an area ball; a
 * create-gun animation event respawns both guns. When Boss13Gun removes the last gun part, it
 * drops the shield and calls DoNormalAtk. That method stops all coroutines, including the gun
 * loop, and runs either snow ball and candy throws followed by the gift skill, or the gift skill
 * alone; _lastType records which came first so the sequence ends by raising the shield again.
 * Projectiles are spawned from Spine events.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using Spine;
using Spine.Unity;

public class Boss13 : Boss
{
    private enum AtkType
    {
        ThrowBallAndCandy,
        ShootBall,
        Skill
    }

    [System.Serializable]
    public class Boss13Atk : Atk
    {
        public float RotateSpeed;
    }

    [Space(20)]
    [Header("boss 13")]
    public BossShield Shield;
    /// <summary>
    /// The health each gun starts with; Boss13Gun reads it in Start and Reborn.
    /// </summary>
    public float GunHp;
    public int CountGunDown;


    [SerializeField]
    private AtkType _type;
    [SerializeField]
    private AtkType _lastType;

    [SerializeField]
    private float _timePerAtk;

    [SerializeField]
    private Sprite[] _balls;

    [Header("throw snow ball")]

    [SerializeField]
    private Boss13Atk _atkSnowBall;
    [SerializeField]
    private Transform _ballBullet;
    [SerializeField]
    private Transform _leftHand;
    [SerializeField, SpineEvent]
    private string _snowBallEvent;
    [SerializeField]
    [SpineEvent]
    private string _createGunEvent;

    [Header("throw candy")]
    [SerializeField]
    private Boss13Atk _atkCandy;
    [SerializeField]
    private Transform _rightHand;
    [SerializeField]
    private Transform _candyBullet;
    [SerializeField, SpineEvent]
    private string _candyEvent;

    [Header("throw aoe ball")]
    [SerializeField]
    private Boss13Atk _atkAoeBall;
    [SerializeField]
    private Boss13Gun _rightGun;
    [SerializeField]
    private Boss13Gun _leftGun;

    [Header("throw gift")]
    [SerializeField]
    private Boss13Atk _atkGift;
    [SerializeField]
    private Sprite[] _gifts;
    [SerializeField]
    private Transform _giftBullet;
    [SerializeField]
    private Transform _giftPortal;
    [SerializeField, SpineAnimation]
    private string _throwGiftLoop;
    [SerializeField, SpineEvent]
    private string _skillEvent;
    [SerializeField]
    private ParticleSystem _growingPortal;
    [SerializeField]
    private ParticleSystem _loopPortal;

    public override void AssignBossData(BossDataBase bossDatabase)
    {
        // The cast throws if the data is not a Boss13Data.
        var data = (Boss13Data)bossDatabase;

        _atkGift.bulletMoveSpeed = data.GiftAtk.SpeedOfBullet;
        _atkGift.timePerShoot = data.GiftAtk.FireOfRate;
        _atkGift.bulletNum = data.GiftAtk.NumOfBullet;

        _atkAoeBall.bulletMoveSpeed = data.BallAoeAtk.SpeedOfBullet;
        _atkAoeBall.timePerShoot = data.BallAoeAtk.FireOfRate;

        // Snow balls and candies share one speed and count from the data; their timePerShoot and
        // every RotateSpeed keep their inspector values.
        _atkCandy.bulletMoveSpeed = _atkSnowBall.bulletMoveSpeed = data.SnowBallAndCandyAtk.SpeedOfBullet;
        _atkCandy.bulletNum = _atkSnowBall.bulletNum = data.SnowBallAndCandyAtk.NumOfBullet;

        GunHp = data.GunHp;

    }

    public override void AssignVariableInBossBattle(BossBattleEditDataBase bossEditData)
    {

    }

    public override void Start()
    {
        base.Start();
        OnAtkEvent();
        OnAniComplete();

        Anim.state.SetAnimation(0, AppearAnim, false);
    }

	public override void StartAttack()
	{
        EnemyBase.NoDam = false;
        IsAttacking = true;
        CreateShield();
    }

    /// <summary>
    /// Repeats the two-gun volley until StopAllCoroutines ends it, as DoNormalAtk does.
    /// </summary>
    private IEnumerator LoopThrowAoeBall()
	{
		while (true)
		{
            yield return ThrowAoeBall();
		}
	}

	public void DoLoopThrowAoeBall()
	{
        StartCoroutine(LoopThrowAoeBall());
	}

    private void SetAttack(string aniName, AtkType type, int track = 0, bool isLoop = true)
    {
        Anim.state.SetAnimation(track, aniName, isLoop);
        _type = type;
    }

    private IEnumerator SetNormalAttack()
    {
        Anim.state.SetAnimation(0, IdleAnim, true);
        // Gives 0 or 1, since the int overload excludes its upper bound.
        int random = Random.Range(0, 2);

        if (random == 1)
        {
            // Marking Skill means the gift phase runs last, so LoopThrowGift raises the shield
            // when it ends.
            _lastType = AtkType.Skill;
            yield return ThrowSnowBallAndCandy();
            yield return PrepareThrowGift();
        }
        else
        {
            // Here the gift phase runs first; LoopThrowGift then runs ThrowSnowBallAndCandy, which
            // raises the shield because of this value.
            _lastType = AtkType.ThrowBallAndCandy;
            yield return PrepareThrowGift();
        }
    }

    public void DoNormalAtk()
    {
        // Stops the area-ball loop and any earlier sequence before starting a new one.
        StopAllCoroutines();
        StartCoroutine(SetNormalAttack());
    }

    private void CreateShield()
    {
        // Plays Attack2 once, shows the shield and restarts the area-ball loop; the phase lasts
        // until the guns' damage handling calls DoNormalAtk.
        CountGunDown = 0;
        Anim.state.SetAnimation(0, Attack2Anim, false); ;
        Shield.DoAppear();
        DoLoopThrowAoeBall();
    }

    //state 1
    private IEnumerator ThrowSnowBallAndCandy()
    {
        yield return Yielders.Get(_timePerAtk);

        // Each pass restarts the looping Attack1; the snow balls and candies come from its Spine
        // events, not from this loop.
        for (int i = 0; i < _atkSnowBall.bulletNum; i++)
        {
            SetAttack(Attack1Anim, AtkType.ThrowBallAndCandy);
            yield return Yielders.Get(_atkSnowBall.timePerShoot);
        }

        // Left looping after the loop, so throws continue from events until CreateShield or
        // PrepareThrowGift sets another animation.
        SetAttack(Attack1Anim, AtkType.ThrowBallAndCandy);

        if (_lastType == AtkType.ThrowBallAndCandy)
        {
            CreateShield();
        }
    }
    private IEnumerator ThrowAoeBall()
    {
        // Runs only while at least one gun is active; CreateAoeBall checks each gun again.
        if (_rightGun.gameObject.activeInHierarchy || _leftGun.gameObject.activeInHierarchy)
        {
            SetAttack(IdleAnim, AtkType.ShootBall);

            StartCoroutine(CreateAoeBall(_rightGun));
            yield return Yielders.Get(_atkAoeBall.timePerShoot);

            StartCoroutine(CreateAoeBall(_leftGun));
            yield return Yielders.Get(_atkAoeBall.timePerShoot);

            // With timePerShoot 1 and _timePerAtk 2, one volley cycle takes 4 seconds.
            yield return Yielders.Get(_timePerAtk);
        }
    }

    //state 2
    private IEnumerator PrepareThrowGift()
    {
        yield return Yielders.Get(_timePerAtk);

        // Attack3 plays once: its skill event opens the growing portal, and its completion, caught
        // in AnimationState_Complete, starts the gift loop.
        SetAttack(Attack3Anim, AtkType.Skill, 0, false);
    }

    private IEnumerator LoopThrowGift()
    {
        for (int i = 0; i < _atkGift.bulletNum; i++)
        {
            CreateGift();
            yield return Yielders.Get(_atkGift.timePerShoot);
        }

        _loopPortal.gameObject.SetActive(false);

        // Skill means the snow ball and candy throws already ran, so the shield comes next.
        if (_lastType == AtkType.Skill)
        {
            CreateShield();
        }
        else
        {
            yield return ThrowSnowBallAndCandy();
        }
    }

    /// <summary>
    /// Spawns a pooled bullet, applies the attack's rotation and speed, and aims it at the player's
    /// position at that moment.
    /// </summary>
    private BossZone12Bullet TargetAtkBullet(Transform appearPos, Transform bulletType, Boss13Atk atk)
    {
        Transform boxZone12 = Sydelio.Common.Singleton<EnemyBulletPool>.Instance.Pool.Spawn(bulletType).transform;
        boxZone12.position = appearPos.position;

        var b = boxZone12.GetComponent<BossZone12Bullet>();

        b.RotateSpeed = atk.RotateSpeed;
        b.MoveSpeed = atk.bulletMoveSpeed;

        b.SetDirect((PlayerController.Instance.transform.position - appearPos.position).normalized, true);

        return b;

    }

    private void CreateSnowBall()
    {
        var bullet = TargetAtkBullet(_leftHand, _ballBullet, _atkSnowBall);
        // Snow balls use the first sprite; area balls use index 1 or 2.
        bullet.GetComponentInChildren<SpriteRenderer>().sprite = _balls[0];
    }

    private void CreateCandy()
    {
        TargetAtkBullet(_rightHand, _candyBullet, _atkCandy);
    }

    private IEnumerator CreateAoeBall(Boss13Gun gun)
    {
        if (gun.gameObject.activeInHierarchy)
        {
            gun.Shoot();
            // Half a second passes between the gun's attack animation and the ball's spawn.
            yield return Yielders.Get(0.5f);

            var boxZone12 = TargetAtkBullet(gun.ShootPos, _ballBullet, _atkAoeBall);

            boxZone12.IsAoe = true;
            // The float overload gives a lifetime between 4 and 6.5 seconds.
            boxZone12.AliveTime = Random.Range(4, 6.5f);
            // Picks index 1 or 2, so _balls needs at least three sprites.
            boxZone12.GetComponentInChildren<SpriteRenderer>().sprite = _balls[Random.Range(1, 3)];
        }
    }

    private void CreateGift()
    {
        var bullet = TargetAtkBullet(_giftPortal, _giftBullet, _atkGift);
        // Replaces the aim at the player with a whole-number angle from -120 to -61.
        bullet.SetDirect(Random.Range(-120, -60));
        // Picks index 0 to 2, so _gifts needs at least three sprites.
        bullet.GetComponentInChildren<SpriteRenderer>().sprite = _gifts[Random.Range(0, 3)];
    }

    private void RespawnGun()
    {
        _rightGun.Reborn();
        _leftGun.Reborn();

        // After the guns respawn, a current player that has Player4Attack gets ResetTarget called
        // on each of its rockets.
        Player4Attack player4atk = PlayerController.Instance.CurPlayer.GetComponent<Player4Attack>();
        if (player4atk)
        {
            player4atk.Rockets.ForEach(rocket =>
            {
                rocket.ResetTarget();
            });
        }
    }

    private void OnAtkEvent()
    {
        Anim.AnimationState.Event += AnimationState_Event;
    }

    private void AnimationState_Event(TrackEntry trackEntry, Spine.Event e)
    {
        if (string.Equals(e.Data.Name, _snowBallEvent))
        {
            CreateSnowBall();
        }
        else if (string.Equals(e.Data.Name, _candyEvent))
        {
            CreateCandy();
        }
        else if (string.Equals(e.Data.Name, _createGunEvent))
        {
            RespawnGun();
        }
        else if (string.Equals(e.Data.Name, _skillEvent))
        {
            _growingPortal.gameObject.SetActive(true);
            _growingPortal.Play();
        }
    }

    private void OnAniComplete()
    {
        Anim.AnimationState.Complete += AnimationState_Complete;
    }

    private void AnimationState_Complete(TrackEntry trackEntry)
    {
        // Checks the current animation name; the gift loop's own completions do not match it and
        // are ignored.
        if (Anim.AnimationName.Equals(Attack3Anim))
        {
            SetAttack(_throwGiftLoop, AtkType.Skill);
            _growingPortal.gameObject.SetActive(false);
            _loopPortal.gameObject.SetActive(true); 
            _loopPortal.Play();
            StartCoroutine(LoopThrowGift());
        }
    }
}
