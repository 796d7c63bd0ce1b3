/*
 * First boss pattern: after StartAttack it fires three rounds of paired aimed shots, then one
 * spiral, and repeats until its coroutines are stopped. Bullet counts, speeds and delays come from
 * AssignBossData or, in boss battle mode, from AssignVariableInBossBattle, which also sets the
 * pause reduction. Either one must run before the loop reads these fields. Idle plays on track 0
 * and each attack on track 1, which is faded out with an empty animation when the attack ends.
 */
using Sydelio;
using Sydelio.Common;
using Spine.Unity;
using System.Collections;
using UnityEngine;
using DG.Tweening;

public class Boss1 : Boss
{
    [Header("BULLETS")]
    [SerializeField] private GameObject _bulletPrefab;

    [Header("ATTACK POSITIONS")]
    [SerializeField] private Transform _leftAttackPos;
    [SerializeField] private Transform _centerAttackPos;
    [SerializeField] private Transform _rightAttackPos;

    [SpineAnimation, SerializeField] protected string Attack2StartAnim;

    private PoolContainer poolContainer;

    private float _decsRateShoot;

    private int _type1NumOfBullet;

    private float _type1SpeedOfBullet;

    private float _type2SpeedOfBullet;

    public override void AssignBossData(BossDataBase bossDatabase)
    {
        var bossData = ((Boss1Data)bossDatabase);
        _type1NumOfBullet = bossData.Type1.NumOfBullet;
        _type1FireOfRate = bossData.Type1.FireOfRate;
        _type1SpeedOfBullet = bossData.Type1.SpeedOfBullet;
        _type2SpeedOfBullet = bossData.Type2.SpeedOfBullet;
        _type2FireOfRate = bossData.Type2.FireOfRate;
        _boss1DataFireRate = bossData.FireRate;

        // Story data has no pause reduction, so each attack ends with the full FireRate wait.
        _decsRateShoot = 0;
    }

    private float _boss1DataFireRate;

    private float _type2FireOfRate;

    private float _type1FireOfRate;

    public override void AssignVariableInBossBattle(BossBattleEditDataBase bossEditData)
    {
        base.AssignVariableInBossBattle(bossEditData);
        var boss1EditData = (Boss1EditData)bossEditData;
        _type1NumOfBullet = boss1EditData.Type1.NumOfBullet;
        _type1FireOfRate = boss1EditData.Type1.FireOfRate;
        _type1SpeedOfBullet = boss1EditData.Type1.SpeedOfBullet;
        _type2SpeedOfBullet = boss1EditData.Type2.SpeedOfBullet;
        _type2FireOfRate = boss1EditData.Type2.FireOfRate;
        _boss1DataFireRate = boss1EditData.FireRate;

        // This shortens the pause after every attack; for example, FireRate 2 and DecsRateShoot
        // 0.5 give a 1.5 second gap.
        _decsRateShoot = boss1EditData.DecsRateShoot;
    }

    public override void Start()
    {
        base.Start();
        // The pool is looked up once, so every shot spawns from this prefab's container.
        poolContainer = Sydelio.Common.Singleton<EnemyBulletPool>.Instance.Pool.GetPoolContainer(_bulletPrefab.gameObject);
        Anim.state.SetAnimation(0, IdleAnim, true);
    }

    public override IEnumerator AttackLoop()
    {
        while (true)
        {
            yield return Attack1();
            yield return Attack1();
            yield return Attack1();
            yield return Attack2();
        }
    }

    private IEnumerator Attack1()
    {
        Anim.state.SetAnimation(1, Attack1Anim, true);
        WaitForSeconds wfsFireRate = Yielders.Get(_type1FireOfRate);
        for (int i = 0; i < _type1NumOfBullet; i++)
        {
            Transform bulletTrans = poolContainer.Spawn().transform;
            bulletTrans.position = _leftAttackPos.position;

            var enemyBulletMove = bulletTrans.GetComponent<EnemyBulletMove>();
            enemyBulletMove.ResetMoveSpeed();
            enemyBulletMove.MoveSpeed = _type1SpeedOfBullet;
            // Each bullet aims at the player's position at the moment of the shot, using x and y
            // only. Every pass fires one bullet from each side, so NumOfBullet 5 gives 10 bullets.
            enemyBulletMove.SetDirect(((Vector2)PlayerController.Instance.transform.position - (Vector2)_leftAttackPos.position).normalized, true);

            bulletTrans = poolContainer.Spawn().transform;
            bulletTrans.position = _rightAttackPos.position;

            enemyBulletMove = bulletTrans.GetComponent<EnemyBulletMove>();
            enemyBulletMove.ResetMoveSpeed();
            enemyBulletMove.MoveSpeed = _type1SpeedOfBullet;
            enemyBulletMove.SetDirect(((Vector2)PlayerController.Instance.transform.position - (Vector2)_rightAttackPos.position).normalized, true);
            yield return wfsFireRate;
        }

        Anim.state.SetEmptyAnimation(1, 0.2f);
        yield return Yielders.Get(_boss1DataFireRate - _decsRateShoot);
    }

    private IEnumerator Attack2()
    {
        Anim.state.SetAnimation(1, Attack2StartAnim, false);
        Anim.state.AddAnimation(1, Attack2Anim, true, 1f);
        WaitForSeconds wfsFireRate = Yielders.Get(_type2FireOfRate);
        // Sin for x and Cos for y make 0 degrees point up, so 180 starts straight down at (0, -1).
        // Each shot turns 10 degrees, and 1080 / 10 = 108 shots trace three full turns.
        float angle = 180;
        int delta = 10;
        Vector2 direct = new Vector2();
        // This one second wait matches the delay before Attack2Anim follows the start animation.
        yield return Yielders.Get(1f);
        for (int i = 0; i < 1080; i += delta)
        {
            Transform bulletTrans = poolContainer.Spawn().transform;
            bulletTrans.position = _centerAttackPos.position;

            direct.x = Mathf.Sin(angle * Mathf.Deg2Rad);
            direct.y = Mathf.Cos(angle * Mathf.Deg2Rad);
            var enemyBulletMove = bulletTrans.GetComponent<EnemyBulletMove>();
            enemyBulletMove.ResetMoveSpeed();
            enemyBulletMove.MoveSpeed = _type2SpeedOfBullet;
            enemyBulletMove.SetDirect(direct, true);
            angle += delta;
            yield return wfsFireRate;
        }

        Anim.state.SetEmptyAnimation(1, 0.2f);
        yield return Yielders.Get(_boss1DataFireRate - _decsRateShoot);
    }
}
