using System;
using System.Collections.Generic;

/// <summary>
/// The item drops of a boss: once its HP falls below an entry's Hp, NumItem items are dropped.
/// Entries go in falling Hp order.
/// </summary>
[Serializable]
public class BossHpsInfor
{
    public List<BossHpInfor> Hps = new List<BossHpInfor>();
}

[Serializable]
public class BossHpInfor
{
    public float Hp;
    public int NumItem;
}
