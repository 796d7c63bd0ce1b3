/*
 * Nested bullet layout data. An asset lists ranks, and each rank lists levels with super flags and
 * a super time. Each level has a fire value and lists the bullets it spawns, each with offset,
 * angle, speed, icon and scales.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
[CreateAssetMenu(fileName = "BulletLevelsPosition", menuName = "Datas/BulletLevelsPosition")]
public class BulletLevelsPositionData : ScriptableObject
{
    public List<BulletLevelByRank> BulletLvlByRank;
}

[Serializable]
public class BulletLevelByRank
{
    public List<BulletLevelPositionInfor> LvlPosInfors;

    public bool IsChangeSuper = false;

    public bool IsChangeBulletStyle = false;

    /// <summary>
    /// Pre-fills lvlNum empty levels; a count of zero or less leaves the list empty.
    /// </summary>
    public BulletLevelByRank(int lvlNum)
    {
        LvlPosInfors = new List<BulletLevelPositionInfor>();
        for (int i = 0; i < lvlNum; i++)
        {
            LvlPosInfors.Add(new BulletLevelPositionInfor());
        }
    }

    public float SuperTime;
}

[Serializable]
public class BulletLevelPositionInfor
{
    public List<BulletPositionInfor> Infors;
    public float FireRate = 0.2f;

    /// <summary>
    /// Starts Infors as an empty list so code adding bullets never meets null.
    /// </summary>
    public BulletLevelPositionInfor()
    {
        Infors = new List<BulletPositionInfor>();
    }
}

[Serializable]
public class BulletPositionInfor
{
    public Vector3 Offset;
    public Vector3 Angle;
    public float SpeedBullet;    
    public Sprite BulletIcon;
    public float DamScale = 1;
    public float SizeScale = 1;
}
