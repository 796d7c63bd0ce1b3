using System;

/// <summary>
/// One daily challenge: the level to beat (1-based) and whether it is done.
/// </summary>
[Serializable]
public class DailyChallengeInfor
{
    public int Lvl;
    public bool IsDone;
}
