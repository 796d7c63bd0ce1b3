using Sydelio;
using Sydelio.Common;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Dạng bắn 4
/// [AttackByButtlet] Bắn gồm nhiều viên đạn có đuổi(dạng tên lửa)
/// </summary>
public class Player4Attack : PlayerAttack
{
    //list rockets
    public List<PlayerRocket> Rockets = new List<PlayerRocket>();

    //add to list
    void AddNewRockets(PlayerRocket rocket)
    {
        // Pooled rockets come back as the same instances, so the check keeps each one in the list
        // only once.
        if (!Rockets.Exists((item) => item == rocket))
        {
            Rockets.Add(rocket);
        }
    }
    public override void AttackByButtlet()
    {
        var rank = MonoService<GameData>.Instance.CurrentAircraftData.Ships[PlayerIndex].Rank - 1;
        var Level = this.BulletLevelsPositionData.BulletLvlByRank[rank].LvlPosInfors[BulletLevel].Infors;
        this.FireRate = this.BulletLevelsPositionData.BulletLvlByRank[rank].LvlPosInfors[BulletLevel].FireRate;
        for (int i = 0; i < Level.Count; i++)
        {
            // One rocket is spawned for each entry in the rank and level table, at its offset and
            // angle.
            Bullet = Singleton<BulletPool>.Instance.Pool.Spawn(this.BulletPrefab, AttackTrans.position + Level[i].Offset, Quaternion.Euler(Level[i].Angle)).transform;
            //init bullet
            Bullet.GetComponent<PlayerBullet>().InitBullet(this.Damage * Level[i].DamScale, PlayerIndex, Level[i].BulletIcon);
            //add move speed for rockets
            Bullet.GetComponent<PlayerRocket>().SetMoveSpeed(Level[i].SpeedBullet);
            //set direct for bullet
            Bullet.GetComponent<BulletMoveDirect>().SetDirect(Vector2.up, Level[i].SpeedBullet);
            //set localscale
            Bullet.localScale = Vector3.one * Level[i].SizeScale;
            //init rocket
            Bullet.GetComponent<PlayerRocket>().Init();
            //add this rocket to list
            AddNewRockets(Bullet.GetComponent<PlayerRocket>());
        }
    }
}
