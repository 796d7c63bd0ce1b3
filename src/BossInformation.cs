/*
 * A ScriptableObject asset holds the tuning of bosses 1, 10, 11 and 13, alongside serializable
 * per-boss data classes that all extend BossDataBase with its Key, name and fire value. Lookups go
 * through GetById, which compares an id with each held entry's Key. An entry is found only if its
 * Key was set to that id in the asset, whatever its field name says.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// The tuning of the bosses that take it, each entry keyed by the boss's id in the boss list.
/// </summary>
[CreateAssetMenu(fileName = "BossInformation", menuName = "Datas/BossInformation")]
public class BossInformation : ScriptableObject
{
    /// <summary>
    /// Created inline so a new instance starts with all four entries, which GetById reads Key from.
    /// </summary>
    public Boss1Data Boss1Data = new Boss1Data();

    public Boss10Data Boss10Data = new Boss10Data();

    public Boss11Data Boss11Data = new Boss11Data();

    public Boss13Data Boss13Data = new Boss13Data();

    /// <summary>
    /// The entry whose Key is the id, or null for a boss that has no tuning.
    /// </summary>
    public BossDataBase GetById(int id)
    {
        // Searches a new array of the four entries in fixed order and returns the first whose Key
        // equals id. If two entries share a Key, the earlier one wins: Boss1Data and Boss10Data
        // both with Key 10 give Boss1Data for id 10. Types such as Boss2Data that have no field
        // here are never returned.
        return new BossDataBase[] { Boss1Data, Boss10Data, Boss11Data, Boss13Data }.FirstOrDefault(data => data.Key == id);
    }
}

[System.Serializable]
public class BossDataBase {
    /// <summary>
    /// Compared for equality with the id passed to GetById.
    /// </summary>
    public int Key;
    public string NameBoss;
    public float FireRate;    
}

[System.Serializable]
public class Boss1Data : BossDataBase{    
    public NumOfBulletAndFireRate Type1;
    public FireRate Type2;
}

[System.Serializable]
public class Boss2Data : BossDataBase {    
    public TimeFireAndFireRate Type1;
    /// <summary>
    /// Boss2Data keeps its second and third attacks as plain lifetime floats rather than parameter
    /// objects.
    /// </summary>
    public float Type2TimeLifeLazer;
    public float Type3TimeLifeLazer;
}

[System.Serializable]
public class Boss3Data : BossDataBase {    
    public NumOfBulletAndFireRate Type1;
    /// <summary>
    /// The only field of the circle parameter type, which also inherits FireOfRate and
    /// SpeedOfBullet.
    /// </summary>
    public CircleTypeNumberCircleAndNumOfBulletInACircleAndFireRate Type2;
    public NumOfBulletAndFireRate Type3;
}

[System.Serializable]
public class Boss4Data : BossDataBase {    
    public TimeFireAndFireRate Type1;
    public LineTypeNumberLineAndNumOfBulletInALineAndFireRate Type2;
    public TimeLifeAndFireRate Type3;    
}

[System.Serializable]
public class Boss5Data : BossDataBase {    
    public LineTypeNumberLineAndNumOfBulletInALineAndFireRate Type1;
    public LineTypeNumberLineAndNumOfBulletInALineAndFireRate Type2;
    public LineTypeNumberLineAndNumOfBulletInALine Type3;
}

[System.Serializable]
public class Boss6Data : BossDataBase {    
    public TimeFireAndFireRate Type1;
    public NumOfLineTimeFireAndFireRate Type2;
    public TimeFireAndFireRate Type3;    
}

[System.Serializable]
public class Boss7Data : BossDataBase {    
    public NumOfBulletAndFireRate Type1;
    public NumberOfBullet Type2;
    public TimeFireAndFireRate Type3;
    public LineTypeNumberLineAndNumOfBulletInALineAndFireRateAndTimeFire Type4;    
}

[System.Serializable]
public class Boss8Data : BossDataBase {    
    public TimeFireAndFireRate Type1;
    public LineTypeNumberLineAndNumOfBulletInALine Type2;
    public TimeFireAndFireRate Type3;    
}

[System.Serializable]
public class Boss9Data : BossDataBase {    
    public TimeFireAndFireRate Type1;
    public LineTypeNumberLineAndNumOfBulletInALineAndFireRate Type2;
    public LineTypeNumberLineAndNumOfBulletInALineAndFireRate Type3;    
}

[System.Serializable]
public class Boss10Data : BossDataBase {    
    public NumOfBulletAndFireRate Type1;
    public LineTypeNumberLineAndNumOfBulletInALineAndFireRateBoss10 Type2;
    public TimeFireAllowAndReverseClockAndFireRate Type3;    
}

[System.Serializable]
public class Boss11Data : BossDataBase {    
    public NumOfBulletAndFireRate Type1;
}

[System.Serializable]
public class Boss12Data : BossDataBase {    
    public NumOfBulletAndFireRate Type1;
    public TimeLife Type2;
    public NumOfBulletAndFireRate Type3;
    public SpeedBullet Type4;
}

[System.Serializable]
public class Boss13Data : BossDataBase {    
    public NumOfBulletAndFireRate GiftAtk;
    public NumOfBulletAndFireRate BallAoeAtk;
    public NumberOfBullet SnowBallAndCandyAtk;
    public float GunHp;
}
