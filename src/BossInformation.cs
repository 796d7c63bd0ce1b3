/// <summary>
/// Not marked Serializable, so its fields are serialized only through the derived Boss*Data
/// classes, which are.
/// </summary>
public class BossDataBase {
    public int Key;
    public string NameBoss;
    public float FireRate;    
}

/// <summary>
/// Each BossNData keeps the same field names and types as BossNEditData from Boss4 on; change both
/// together.
/// </summary>
[System.Serializable]
public class Boss1Data : BossDataBase{    
    public NumOfBulletAndFireRate Type1;
    public FireRate Type2;
}

[System.Serializable]
public class Boss2Data : BossDataBase {    
    public TimeFireAndFireRate Type1;
    /// <summary>
    /// Laser patterns store only a lifetime, not a bullet-pattern object.
    /// </summary>
    public float Type2TimeLifeLazer;
    public float Type3TimeLifeLazer;
}

[System.Serializable]
public class Boss3Data : BossDataBase {    
    public NumOfBulletAndFireRate Type1;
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
