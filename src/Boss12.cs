/*
 * Runs a boss that alternates idle waits with one of four attacks picked at random; the fourth
 * becomes possible only at or below half health. The SetAttack coroutine plays idle, waits, then
 * sets the attack animation and stores its type. Boss12Event reads that type when the animation
 * fires its attack event and starts the matching shooting method. The normal and laser attacks
 * switch to loop animations and call SetAttack again when done, while the other attacks restart
 * the cycle through the Complete handler added in Start.
 */
using Spine;
using Spine.Unity;
using System.Collections;
using UnityEngine;

public class Boss12 : Boss
{
    public enum AttackType
    {
        Target,
        Laser,
        Normal,
        Skill
    }

    [SerializeField]
    private float _timePerAttack;

    [Header("Bullet")]
    [SerializeField]
    private Transform _target;
    [SerializeField]
    private Transform _normal, _skill;

    [Header("Attack Pos")]
    [SerializeField]
    private Transform _leftHand;
    [SerializeField]
    private Transform _rightHand;
    [SerializeField]
    private Transform _leftEye;
    [SerializeField]
    private Transform _rightEye;
    [SerializeField]
    private Transform _mouth;
    [SerializeField]
    private Transform _twoHands;

    [Header("Target attack")]
    [SerializeField]
    private Atk _targetAtk;

    [Header("Normal attack")]
    [SerializeField]
    private Atk _normalAtk;
    [SerializeField,SpineAnimation]
    private string _normalLoop;

    [Header("Laser attack")]
    [SerializeField]
    private LaserScript _leftLaser;
    [SerializeField]
    private LaserScript _rightLaser;
    [SerializeField, SpineAnimation]
    private string _laserLoop;

    [Header("Fire ball")]
    [SerializeField]
    private GameObject _charge;
    [SerializeField]
    private float _fireBallSpeed;

    [SerializeField]
    private AttackType _type;

	/// <summary>
	/// Read by Boss12Event to choose which shooting method an animation event starts.
	/// </summary>
	public AttackType type { get => _type; set => _type = value; }
    public float timePerAttack { get => _timePerAttack; set => _timePerAttack = value; }



	public override void Start()
	{
        base.Start();
        StartCoroutine(SetAttack());
        // Every finished animation other than the idle and the two loops starts the next attack
        // cycle; the idle's wait and the loops' shooting coroutines restart the cycle instead, so
        // the ends of their loops start none.
        Anim.AnimationState.Complete += delegate (TrackEntry entry)
        {
            // The idle and both loops are skipped because their own coroutines restart the cycle;
            // counting their loop ends would start extra cycles.
            if (entry.animation.Name != _normalLoop && entry.animation.name != _laserLoop && entry.animation.Name != IdleAnim)
            {
                Debug.Log("End ani " + entry.animation.Name + "|entry:" + entry.trackIndex);
                StartCoroutine(SetAttack());
            }
        };
    }

    /// <summary>
    /// Spawns a pooled bullet at the given point and aims it at the player's position at that
    /// moment; callers here never read the ref result afterwards.
    /// </summary>
    private void TargetAttack(ref Transform bullet,Transform hand, Transform bulletType, float speed)
	{
        bullet = Sydelio.Common.Singleton<EnemyBulletPool>.Instance.Pool.Spawn(bulletType).transform;
        bullet.position = hand.position;

        var b = bullet.GetComponent<EnemyBulletMove>();
        b.MoveSpeed = speed;
        b.SetDirect((PlayerController.Instance.transform.position - hand.position).normalized, true);

    }

    /// <summary>
    /// Loops the attack animation on track 0 and records the type for the event handler.
    /// </summary>
    private void SetAttack(string aniName, AttackType type)
	{
        Anim.state.SetAnimation(0, aniName, true);
        _type = type;

    }

    private IEnumerator SetAttack()
	{
        Anim.state.SetAnimation(0, IdleAnim, true);
        yield return Yielders.Get(_timePerAttack);
        int random;
        // While the ratio is above 0.5, the int overload of Random.Range excludes its upper bound,
        // so it yields 0 to 2; at or below half it yields 0 to 3, adding Skill.
        if(EnemyBase.CurHp / EnemyBase.Hp > 0.5f)
		{
            random = Random.Range(0, 3);
		}
		else
		{
            random = Random.Range(0, 4);
        }
        switch (random)
        {
            case 0:
                SetAttack(Attack1Anim, AttackType.Target);
                break;
            case 1:
                SetAttack(Attack2Anim, AttackType.Laser);
                break;
            case 2:
                SetAttack(Attack3Anim, AttackType.Normal);
                break;
            case 3:
                SetAttack(Attack4Anim, AttackType.Skill);
                // The charge effect stays visible until ShootFireBall hides it.
                _charge.SetActive(true);
                break;
        }
    }

    public IEnumerator ShootTargetAtk()
    {
        Transform bullet = null;
        // Each round fires two aimed bullets, one from each hand, then waits timePerShoot.
        for (int i = 0; i < _targetAtk.bulletNum; i++)
        {
            TargetAttack(ref bullet,_leftHand, _target, _targetAtk.bulletMoveSpeed);
            TargetAttack(ref bullet, _rightHand, _target, _targetAtk.bulletMoveSpeed);
            yield return Yielders.Get(_targetAtk.timePerShoot);
		}
    }

    public IEnumerator ShootNormalAtk()
	{
        Anim.AnimationState.SetAnimation(0, _normalLoop, true);
        // A single WaitForSeconds is reused for every shot.
        WaitForSeconds w = Yielders.Get(_normalAtk.timePerShoot);

        for(int i = 0;i<_normalAtk.bulletNum;i++)
		{
            Transform bullet = Sydelio.Common.Singleton<EnemyBulletPool>.Instance.Pool.Spawn(_normal).transform;
            bullet.position = _mouth.position + new Vector3(0, 0.2f);

            var b = bullet.GetComponent<EnemyBulletMove>();
            b.MoveSpeed = _normalAtk.bulletMoveSpeed;
            // The int overload gives a random whole-number angle from -150 to -31.
            b.SetDirect(Random.Range(-150, -30));

            yield return w;
		}

        Debug.Log(Anim.name);
        // The Complete handler ignores the normal loop, so this call is what returns the boss to
        // idle.
        StartCoroutine(SetAttack());
    }

    public IEnumerator ShootLaser()
	{
        Anim.AnimationState.SetAnimation(0, _laserLoop, true);
        StartCoroutine(_leftLaser.ShowLaser());
        StartCoroutine(_rightLaser.ShowLaser());
		// A fixed 4.5 seconds of laser loop pass before the next cycle starts.
		yield return Yielders.Get(4.5f);
        StartCoroutine(SetAttack());
	}

    public void ShootFireBall()
	{
        _charge.SetActive(false);
        Transform bullet = null;
        TargetAttack(ref bullet, _twoHands, _skill, _fireBallSpeed);
	}

    protected override void OnEnemyDie()
    {
        base.OnEnemyDie();

        // Only Halloween mode reports the kill to its controller.
        if (Sydelio.Common.Service<Sydelio.GamePlayState>.Instance.ModePlay == ModePlay.Halloween)
        {
            Sydelio.Common.Singleton<Sydelio.HalloweenModeController>.Instance.KilledBoss(EnemyBase);
        }
    }

    /// <summary>
    /// Ends any pending idle wait or shooting loop started on this component when the boss is
    /// disabled.
    /// </summary>
    void OnDisable()
    {
        StopAllCoroutines();
    }
}
