/*
 * Asset listing daily reward entries, each with an icon, a reward type, an extra id and a quantity
 * that defaults to 1.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "DailyRewardData", menuName = "Datas/DailyRewardData")]
public class DailyRewardData : ScriptableObject {
    public List<DailyRewardInfor>   Items = new List<DailyRewardInfor>();
}

[Serializable]
public class DailyRewardInfor
{
    public Sprite Icon;
    public AllRewardType RewardType;
    public int   ExtendId;
    public int   Quantity = 1;
}
