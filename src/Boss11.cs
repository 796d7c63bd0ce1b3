/*
 * Eleventh boss pattern: AttackLoop repeats one attack until its coroutines are stopped. Each
 * round fires NumOfBullet half-size bullets from _positionFire at random angles, one per fire-rate
 * wait, then pauses for FireRate minus the battle-mode reduction. The numbers come from
 * AssignBossData or AssignVariableInBossBattle, and Start resolves the pool.
 */
using Sydelio;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Boss11 : Boss
{
    [Header("BULLETS")]
    [SerializeField] private GameObject _bulletPrefab;
    [SerializeField] private Transform _positionFire;

    private Sydelio.Common.PoolContainer poolContainer;

    private float _decsRateShoot;

    private float _type1FireOfRate;

    private float _type1SpeedOfBullet;

    private float _boss11DataFireRate;

    public override void AssignBossData(BossDataBase bossDatabase)
    {
        var boss11Data = (Boss11Data)bossDatabase;
        _type1FireOfRate = boss11Data.Type1.FireOfRate;
        _type1NumOfBullet = boss11Data.Type1.NumOfBullet;
        _type1SpeedOfBullet = boss11Data.Type1.SpeedOfBullet;
        _boss11DataFireRate = boss11Data.FireRate;

        _decsRateShoot = 0;
    }

    public override void AssignVariableInBossBattle(BossBattleEditDataBase bossEditData)
    {
        base.AssignVariableInBossBattle(bossEditData);
        var boss11EditData = (Boss11EditData)bossEditData;
        _type1FireOfRate = boss11EditData.Type1.FireOfRate;
        _type1NumOfBullet = boss11EditData.Type1.NumOfBullet;
        _type1SpeedOfBullet = boss11EditData.Type1.SpeedOfBullet;
        _boss11DataFireRate = boss11EditData.FireRate;

        _decsRateShoot = boss11EditData.DecsRateShoot;
    }

    public override void Start()
    {
        base.Start();
        poolContainer = Sydelio.Common.Singleton<EnemyBulletPool>.Instance.Pool.GetPoolContainer(_bulletPrefab.gameObject);
    }

    public override IEnumerator AttackLoop()
    {
        while (true)
        {
            yield return Attack();
        }
    }

    private int _type1NumOfBullet;
    private IEnumerator Attack()
    {
        WaitForSeconds wfsFireRate = Yielders.Get(_type1FireOfRate);
        for (int i = 0; i < _type1NumOfBullet; i++)
        {
            var bulletTrans = poolContainer.Spawn().transform;
            // Scale is set on every spawn, so each pooled bullet fires at half size whatever scale
            // it had before.
            bulletTrans.transform.localScale = Vector3.one*0.5f;
            bulletTrans.position = _positionFire.position;
            var enemyBulletMoveDirect = bulletTrans.GetComponent<EnemyBulletMoveDirect>();
            // Integer Random.Range excludes the upper bound, so each angle is a whole number from
            // -150 to -31 degrees.
            enemyBulletMoveDirect.SetDirect(Random.Range(-150, -30));
            enemyBulletMoveDirect.SetSpeed(_type1SpeedOfBullet);
            yield return wfsFireRate;
        }

        // For example, FireRate 3 and DecsRateShoot 1 leave a 2 second gap between rounds.
        yield return Yielders.Get( _boss11DataFireRate - _decsRateShoot);
    }
}
