/// <summary>
/// Serializable tuning records for bosses 4 through 13, each extending BossBattleEditDataBase and
/// holding one parameter object per attack, named Type1 to Type4 or by attack. The parameter
/// classes below form one inheritance tree rooted at SpeedBullet, so every attack record carries
/// SpeedOfBullet. FireRate adds a fire value, and the other classes add line, circle, bullet-count,
/// timing or lifetime fields on top of SpeedBullet or FireRate. Each BossNEditData uses the same
/// field types in the same order as the BossNData class with the same number.
/// </summary>
[System.Serializable]
public class Boss4EditData : BossBattleEditDataBase
{
    public TimeFireAndFireRate Type1;
    public LineTypeNumberLineAndNumOfBulletInALineAndFireRate Type2;
    public TimeLifeAndFireRate Type3;   
}

[System.Serializable]
public class Boss5EditData : BossBattleEditDataBase {
    public LineTypeNumberLineAndNumOfBulletInALineAndFireRate Type1;
    public LineTypeNumberLineAndNumOfBulletInALineAndFireRate Type2;  
    public LineTypeNumberLineAndNumOfBulletInALine Type3;
}

[System.Serializable]
public class Boss6EditData : BossBattleEditDataBase {
    public TimeFireAndFireRate Type1;
    public NumOfLineTimeFireAndFireRate Type2;
    public TimeFireAndFireRate Type3;
}

[System.Serializable]
public class Boss7EditData : BossBattleEditDataBase {
    public NumOfBulletAndFireRate Type1;
    public NumberOfBullet Type2;
    public TimeFireAndFireRate Type3;
    /// <summary>
    /// Inherits TimeOfFire, FireOfRate and SpeedOfBullet through TimeFireAndFireRate, then adds its
    /// own line count and per-line bullet count.
    /// </summary>
    public LineTypeNumberLineAndNumOfBulletInALineAndFireRateAndTimeFire Type4;    
}

[System.Serializable]
public class Boss8EditData : BossBattleEditDataBase {
    public TimeFireAndFireRate Type1;
    public LineTypeNumberLineAndNumOfBulletInALine Type2;
    public TimeFireAndFireRate Type3;    
}

[System.Serializable]
public class Boss9EditData : BossBattleEditDataBase {
    public TimeFireAndFireRate Type1;
    public LineTypeNumberLineAndNumOfBulletInALineAndFireRate Type2;
    public LineTypeNumberLineAndNumOfBulletInALineAndFireRate Type3;
}

[System.Serializable]
public class Boss10EditData : BossBattleEditDataBase {
    public NumOfBulletAndFireRate Type1;
    /// <summary>
    /// Uses the Boss10-only line type, which adds AngleFire and BulletTight to the usual line
    /// counts.
    /// </summary>
    public LineTypeNumberLineAndNumOfBulletInALineAndFireRateBoss10 Type2;
    /// <summary>
    /// Holds two separate timings, TimeOfFireAllow and TimeOfFireReverse, besides the inherited
    /// fire value and speed.
    /// </summary>
    public TimeFireAllowAndReverseClockAndFireRate Type3;
}

[System.Serializable]
public class Boss11EditData : BossBattleEditDataBase {
    public NumOfBulletAndFireRate Type1;    
}

[System.Serializable]
public class Boss12EditData : BossBattleEditDataBase {
    public NumOfBulletAndFireRate Type1;
    public TimeLife Type2;
    public NumOfBulletAndFireRate Type3;
    public SpeedBullet Type4;    
}

[System.Serializable]
public class Boss13EditData : BossBattleEditDataBase {
    public NumOfBulletAndFireRate GiftAtk;
    public NumOfBulletAndFireRate BallAoeAtk;
    public NumberOfBullet SnowBallAndCandyAtk;
    /// <summary>
    /// A bare float, unlike the attack entries, which are parameter objects.
    /// </summary>
    public float GunHp;    
}

/// <summary>
/// Root of every attack parameter class here, so SpeedOfBullet reaches all of them through
/// inheritance; Boss12EditData uses it on its own as Type4.
/// </summary>
[System.Serializable]
public class SpeedBullet {    
    public float SpeedOfBullet;
}



[System.Serializable]
public class CircleTypeNumberCircleAndNumOfBulletInACircleAndFireRate : FireRate {
    public int NumOfCircle;
    public int NumOfBulletInACircle;
}

[System.Serializable]
public class LineTypeNumberLineAndNumOfBulletInALine : SpeedBullet {
    public int NumOfLine;
    public int NumOfBulletInALine;
}

[System.Serializable]
public class LineTypeNumberLineAndNumOfBulletInALineAndFireRate : FireRate {
    public int NumOfLine;
    public int NumOfBulletInALine;
}

// Boss10
[System.Serializable]
public class LineTypeNumberLineAndNumOfBulletInALineAndFireRateBoss10 : FireRate {
    public int NumOfLine;
    public int NumOfBulletInALine;
    public float AngleFire;
    public float BulletTight;
}

//Boss7
[System.Serializable]
public class LineTypeNumberLineAndNumOfBulletInALineAndFireRateAndTimeFire : TimeFireAndFireRate {
    /// <summary>
    /// Because it extends TimeFireAndFireRate, this record can also be assigned to any field of
    /// that type.
    /// </summary>
    public int NumOfLine;
    public int NumOfBulletInALine;
}

[System.Serializable]
public class NumberOfBullet : SpeedBullet{   
    public int NumOfBullet;
}

/// <summary>
/// Adds FireOfRate to SpeedBullet; every class that extends it, directly or through
/// TimeFireAndFireRate, carries both values.
/// </summary>
[System.Serializable]
public class FireRate : SpeedBullet {
    // toc do ban ra dan
    public float FireOfRate;
}

[System.Serializable]
public class TimeFireAndFireRate : FireRate {    
    public float TimeOfFire;
}

[System.Serializable]
public class NumOfLineTimeFireAndFireRate : FireRate {
    public int NumOfLine;
    public float TimeOfFire;
}
[System.Serializable]
public class TimeFire : SpeedBullet {    
    public float TimeOfFire;
}

// Boss10
[System.Serializable]
public class TimeFireAllowAndReverseClockAndFireRate : FireRate {
    public float TimeOfFireAllow;
    public float TimeOfFireReverse;
}

[System.Serializable]
public class LineTypeTimeFireAndFireRate : SpeedBullet{
    public int NumOfLine;
    public float TimeOfFire;
}
[System.Serializable]
public class TimeLife : SpeedBullet{
    public float TimeOfLife;    
}

[System.Serializable]
public class TimeLifeAndFireRate : FireRate{
    public float TimeOfLife;     
}

/// <summary>
/// Gets NumOfBullet and SpeedOfBullet from NumberOfBullet and adds a lifetime, with no fire value.
/// </summary>
[System.Serializable]
public class TimeLifeAndNumOfBullet : NumberOfBullet {
    public float TimeOfLife;
}

/// <summary>
/// Declares its own NumOfBullet rather than extending NumberOfBullet, so it cannot be assigned to a
/// NumberOfBullet field such as Boss7EditData.Type2.
/// </summary>
[System.Serializable]
public class NumOfBulletAndFireRate : FireRate {
    public int NumOfBullet;
}
