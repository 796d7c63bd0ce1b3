/*
 * Halloween event asset holding item definitions, wave-based drop weights, rewards, buy packs and
 * enemy scaling. GetItem picks a weight row for the wave through Rate and then draws an item index
 * from that row.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "HalloweenData", menuName = "Datas/HalloweenData")]
public class HalloweenData : ScriptableObject {
    public List<ItemData>                           itemInfor     = new List<ItemData>();
    public List<HalloweenItemRate>                  rate          = new List<HalloweenItemRate>();
    public List<HalloweenRewardInfor>               rewardInfor   = new List<HalloweenRewardInfor>();
    public List<HalloweenBuyPack>                   buyPack       = new List<HalloweenBuyPack>();
    public List<HalloweenEnemyPow>                  enemyPow      = new List<HalloweenEnemyPow>();

    /// <summary>
    /// Needs at least five rate entries, with fromWave in ascending order. The first entry whose
    /// fromWave is at least wave is used, and any wave above rate[3].fromWave uses rate[4].
    /// </summary>
    private float[] Rate(int wave) {
        if (wave <= rate[0].fromWave) return rate[0].ToArray();
        if (wave <= rate[1].fromWave) return rate[1].ToArray();
        if (wave <= rate[2].fromWave) return rate[2].ToArray();
        if (wave <= rate[3].fromWave) return rate[3].ToArray();
        return rate[4].ToArray();
    }

    public int GetItem(int wave) {
        // A uniform float from 0 to 99, both ends included, which the loop spends down across the
        // weights.
        var val = UnityEngine.Random.Range(0f, 99f);
        var i   = 0;
        var r   = this.Rate(wave);
        // Returns the first index whose weight exceeds what is left. With weights 50, 30, 19 and
        // val 62: 62 - 50 = 12, then 12 < 30 picks 1. If val outlasts every weight, r.Length is
        // returned.
        for (i = 0; i < r.Length; i++) {
            var rateItem = r[i];
            if (val < rateItem) break;
            val -= rateItem;
        }
        return i;
    }
}

[Serializable]
public class PlayerHalloweenItem {
    public int number;
}

[Serializable]
public class PlayerHalloweenCandy {
    public int number;
}

[Serializable]
public class HalloweenRewardInfor
{
    public AllRewardType Type;
    public int              ExtendId;
    public int              number;
    public Sprite           icon;
    public HalloweenItemNeeded needed;
}

[Serializable]
public class HalloweenItemNeeded
{
    public HalloweenItemType type;
    public int   number;
}

[Serializable]
public class HalloweenBuyPack
{
    public int number;
    public int price;
}

[Serializable]
public class HalloweenEnemyStats {
    public float boss;
    public float enemy;
}

[Serializable]
public class HalloweenEnemyPow {
    public HalloweenEnemyStats HpScale;
    public HalloweenEnemyStats fireRate;
    public HalloweenEnemyStats atkTime;
}
