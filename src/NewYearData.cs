/*
 * Asset listing New Year gifts, each a reward type with an extra id, a number and an icon.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "NewYearData", menuName = "Datas/NewYearData")]
public class NewYearData : ScriptableObject {
    public List<NewYearGift>           Gifts         = new List<NewYearGift>();
}

[Serializable]
public class NewYearGift
{
    public AllRewardType Type;
    public int              ExtendId;
    public int              Number;
    public Sprite           Icon;
}
