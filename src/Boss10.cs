/*
 * Tenth boss pattern: AttackLoop picks one of three attacks at random, never the same one twice in
 * a row, and runs it to completion before picking again. Attack1 alternates single shots between
 * the left and right points. Attack2 sweeps a fan of lines back and forth from the middle point.
 * Attack3 spins a four-way cross one way and then back. The numbers come from AssignBossData or
 * AssignVariableInBossBattle, and Start resolves both pools.
 */
using Sydelio;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Boss10 : Boss
{
    [Header("BULLET")]
    [SerializeField] private Transform _bulletAttack1;
    [SerializeField] private Transform _bulletAttack2;
    [SerializeField] private Transform _bulletAttack3;

    [Header("ATTACK POSITION")]
    [SerializeField] private Transform _leftPos;
    [SerializeField] private Transform _rightPos;
    [SerializeField] private Transform _middlePos;

    private Sydelio.Common.PoolContainer poolContainer;
    private Sydelio.Common.PoolContainer poolContainerHomeMissing;

    #region
    /// <summary>
    /// This is subtracted from the fixed 2 and 1.5 second pauses that end each attack;
    /// AssignBossData leaves it at zero.
    /// </summary>
    private float _decsRateShoot;

    private int _type1NumOfBullet;

    private float _type1FireOfRate;

    private float _type1SpeedOfBullet;

    #endregion

    #region
    private int _type2NumOfLine;

    private float _type2SpeedOfBullet;

    private float _type2FireOfRate;
    #endregion

    #region
    private float _type3TimeOfFireAllow;

    private float _type3SpeedOfBullet;
    #endregion

    private float _boss10DataFireRate;

    public override void AssignBossData(BossDataBase bossDatabase)
    {
        var boss10Data = ((Boss10Data)bossDatabase);
        _type1NumOfBullet = boss10Data.Type1.NumOfBullet;
        _type1FireOfRate = boss10Data.Type1.FireOfRate;
        _type1SpeedOfBullet = boss10Data.Type1.SpeedOfBullet;

        _type2NumOfLine = boss10Data.Type2.NumOfLine;
        _type2FireOfRate = boss10Data.Type2.FireOfRate;
        _type2AngleFire = boss10Data.Type2.AngleFire;
        _type2BulletTight = boss10Data.Type2.BulletTight;
        _type2NumOfBulletInALine = boss10Data.Type2.NumOfBulletInALine;
        _type2SpeedOfBullet = boss10Data.Type2.SpeedOfBullet;

        _type3TimeOfFireAllow = boss10Data.Type3.TimeOfFireAllow;
        _type3FireOfRate = boss10Data.Type3.FireOfRate;
        _type3TimeOfFireReverse = boss10Data.Type3.TimeOfFireReverse;
        _type3SpeedOfBullet = boss10Data.Type3.SpeedOfBullet;

        _boss10DataFireRate = boss10Data.FireRate;

        _decsRateShoot = 0;
    }

    public override void AssignVariableInBossBattle(BossBattleEditDataBase bossEditData)
    {
        base.AssignVariableInBossBattle(bossEditData);
        var boss10EditData = (Boss10EditData)bossEditData;

        _type1NumOfBullet = boss10EditData.Type1.NumOfBullet;
        _type1FireOfRate = boss10EditData.Type1.FireOfRate;
        _type1SpeedOfBullet = boss10EditData.Type1.SpeedOfBullet;

        _type2NumOfLine = boss10EditData.Type2.NumOfLine;
        _type2FireOfRate = boss10EditData.Type2.FireOfRate;
        _type2AngleFire = boss10EditData.Type2.AngleFire;
        _type2BulletTight = boss10EditData.Type2.BulletTight;
        _type2SpeedOfBullet = boss10EditData.Type2.SpeedOfBullet;
        _type2NumOfBulletInALine = boss10EditData.Type2.NumOfBulletInALine;

        _type3TimeOfFireAllow = boss10EditData.Type3.TimeOfFireAllow;
        _type3FireOfRate = boss10EditData.Type3.FireOfRate;
        _type3TimeOfFireReverse = boss10EditData.Type3.TimeOfFireReverse;
        _type3SpeedOfBullet = boss10EditData.Type3.SpeedOfBullet;


        _boss10DataFireRate = boss10EditData.FireRate;

        _decsRateShoot = boss10EditData.DecsRateShoot;
    }

    public override void Start()
    {
        base.Start();
        // Attack2 and Attack3 spawn from the _bulletAttack2 container, and Attack1 spawns from the
        // _bulletAttack1 container.
        poolContainer = Sydelio.Common.Singleton<EnemyBulletPool>.Instance.Pool.GetPoolContainer(_bulletAttack2.gameObject);
        poolContainerHomeMissing = Sydelio.Common.Singleton<EnemyBulletPool>.Instance.Pool.GetPoolContainer(_bulletAttack1.gameObject);

    }

    public override IEnumerator AttackLoop()
    {
        Anim.state.SetAnimation(0, IdleAnim, true);
        int random = 0;
        int curAttackIndex = -1;
        while (true)
        {
            // Integer Random.Range excludes 3, so the values are 0, 1 or 2. Rerolling while the
            // pick equals the last one prevents repeats, and the starting value of -1 lets the
            // first pick be any attack.
            random = Random.Range(0, 3);
            while (random == curAttackIndex)
            {
                random = Random.Range(0, 3);
            }
            curAttackIndex = random;

            if (random == 0)
            {
                yield return Attack1();
            }
            else if (random == 1)
            {
                yield return Attack2();
            }
            else if (random == 2)
            {
                yield return Attack3();
            }
        }
    }

    private IEnumerator Attack1()
    {
        Anim.state.SetAnimation(1, Attack1Anim, true);
        WaitForSeconds wfsFireRate = Yielders.Get(_type1FireOfRate);
        var positionAttack = new Transform[] { _leftPos, _rightPos };
        int previousAttack = 0;
        for (int number = 0; number < _type1NumOfBullet; number++)
        {
            // A random side fires first, and Length - 1 - previousAttack maps 0 to 1 and 1 to 0,
            // so the second shot always comes from the other side. Each pass fires two bullets,
            // with a wait after each.
            previousAttack = Random.Range(0, positionAttack.Length);
            var bullet = poolContainerHomeMissing.Spawn().transform;
            var enemyBulletMoveDirect = bullet.GetComponent<EnemyBulletMoveDirect>();
            enemyBulletMoveDirect.ResetMoveSpeed();
            enemyBulletMoveDirect.MoveSpeed = _type1SpeedOfBullet;
            bullet.transform.position = positionAttack[previousAttack].position;
            yield return wfsFireRate;

            bullet = poolContainerHomeMissing.Spawn().transform;
            var bulletMoveDirect = bullet.GetComponent<EnemyBulletMoveDirect>();
            bulletMoveDirect.ResetMoveSpeed();
            bulletMoveDirect.MoveSpeed = _type1SpeedOfBullet;
            bullet.transform.position = positionAttack[positionAttack.Length - 1 - previousAttack].position;
            yield return wfsFireRate;
        }

        Anim.state.SetEmptyAnimation(1, 1f);
        // The closing pause is 2 seconds minus the reduction, for example 1.5 seconds with
        // DecsRateShoot 0.5.
        yield return Yielders.Get(2f - _decsRateShoot);
    }

    private float _type2AngleFire;

    private float _type2BulletTight;

    private int _type2NumOfBulletInALine;
    private IEnumerator Attack2()
    {
        WaitForSeconds wfsFireRate = Yielders.Get(_type2FireOfRate);
        var waitNextFire = Yielders.Get(1.5f - _decsRateShoot);
        Anim.state.SetAnimation(1, Attack2Anim, true);
        // Random.Range(1, 3) gives 1 or 2, so this maps to -1 or 1.
        int rdDirection = Random.Range(1, 3) * 2 - 3;
        float angleWide = _type2AngleFire;
        // For example, AngleFire 60 and NumOfLine 5 give 12 degrees between neighbouring lines.
        float angleRotPerFire = angleWide / _type2NumOfLine;

        int reverseDirectionBulletCount = 12;

        float currentLineAngle = -90;
        float customeAngle = 1;
        if (rdDirection == -1)
        {
            customeAngle = 1.5f;
        }
        if (rdDirection == -1 && _type2NumOfLine % 2 == 0)
        {
            customeAngle = 0.7f;
        }
        if (rdDirection == 1)
        {
            customeAngle = -1.5f;
        }
        // This sets the starting offset from -90. With direction 1 the offset is -1.5 steps, so
        // -90 - 18 = -108 with 12 degree steps. With -1 it is +1.5 steps, or +0.7 steps when
        // NumOfLine is even.
        currentLineAngle += customeAngle * angleRotPerFire;

        // The row-to-row shift is 60 / 12 * BulletTight. With BulletTight 1 that is 5 degrees, so
        // twelve rows move the fan across its full 60 degree width.
        var deltaAngleBetween2Line = angleWide / reverseDirectionBulletCount * _type2BulletTight;
        int direction = rdDirection;
        for (int i = 0; i < _type2NumOfBulletInALine; i ++)
        {
            // Direction flips on row 0 and on every twelfth row after it, so the first sweep runs
            // opposite to rdDirection and the fan then swings back and forth. With rdDirection 1
            // the angle rises 5 degrees per row for twelve rows, then falls.
            if (i % reverseDirectionBulletCount == 0)
            {
                direction *= -1;
            }
            for (int numberLine = 0; numberLine < _type2NumOfLine; numberLine++)
            {
                var bullet = poolContainer.Spawn().transform;
                bullet.position = _middlePos.position;
                var enemyBulletMoveDirect = bullet.GetComponent<EnemyBulletMoveDirect>();
                // Integer division centres the lines: NumOfLine 5 gives 5 / 2 = 2 and offsets of
                // 2, 1, 0, -1 and -2 steps, that is +24 to -24 degrees around currentLineAngle.
                // Each row fires all its lines at once.
                enemyBulletMoveDirect.SetDirect((_type2NumOfLine / 2 - numberLine) * angleRotPerFire + currentLineAngle);
                enemyBulletMoveDirect.SetSpeed(_type2SpeedOfBullet);
            }
            currentLineAngle -= deltaAngleBetween2Line * direction;
            yield return wfsFireRate;
        }

        Anim.state.SetEmptyAnimation(1, 0.5f);
        yield return waitNextFire;
    }

    private float _type3TimeOfFireReverse;

    private float _type3FireOfRate;
    private IEnumerator Attack3()
    {
        WaitForSeconds wfsFireRate = Yielders.Get(_type3FireOfRate);
        var waitNextFire = Yielders.Get(1.5f - _decsRateShoot);
        Anim.state.SetAnimation(1, Attack3Anim, true);
        float timer = 0f;
        float angle = 0f;
        // The timer adds the fire rate rather than real time, so the data sets the number of
        // volleys. TimeOfFireAllow 2 and FireOfRate 0.1 give about 20 volleys, with the cross
        // turning 10 degrees each time.
        while (timer < _type3TimeOfFireAllow)
        {
            angle += 10;
            for (int numberLine = 0; numberLine < 4; numberLine++)
            {
                var bullet = poolContainer.Spawn().transform;
                bullet.position = _middlePos.position;
                var enemyBulletMoveDirect = bullet.GetComponent<EnemyBulletMoveDirect>();
                // Four bullets 90 degrees apart form a cross.
                enemyBulletMoveDirect.SetDirect(angle + numberLine * 90);
                enemyBulletMoveDirect.SetSpeed(_type3SpeedOfBullet);
            }
            yield return wfsFireRate;
            timer += _type3FireOfRate;
        }

        timer = 0f;
        // The angle carries on from where the first phase stopped and steps back 10 degrees per
        // volley, so the cross turns the other way.
        while (timer < _type3TimeOfFireReverse)
        {
            angle -= 10;
            for (int numberLine = 0; numberLine < 4; numberLine++)
            {
                var bullet = poolContainer.Spawn().transform;
                bullet.position = _middlePos.position;
                var enemyBulletMoveDirect = bullet.GetComponent<EnemyBulletMoveDirect>();
                enemyBulletMoveDirect.SetDirect(angle + numberLine * 90);
                enemyBulletMoveDirect.SetSpeed(_type3SpeedOfBullet);
            }
            yield return wfsFireRate;
            timer += _type3FireOfRate;
        }

        Anim.state.SetEmptyAnimation(1, 0.5f);
        yield return waitNextFire;
    }
}
