/*
 * Defines the spin wheel asset with a regular and a special item list. Each SpinItemData pairs an
 * icon and an AllRewardType with a Rate and amounts.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Sirenix.OdinInspector;
using RODUtils;
using DG.Tweening;

[CreateAssetMenu(fileName = "SpinData", menuName = "Datas/SpinData")]
public class SpinData : ScriptableObject
{
    public List<SpinItemData> Items = new List<SpinItemData>();
    public List<SpinItemData> ItemSpecial = new List<SpinItemData>();
}

[Serializable]
public class SpinItemData
{
    public Sprite Icon;
    public AllRewardType Type;
    public int Rate;
    /// <summary>
    /// ExtendId, Number and IconSize start at 1, 1 and 60 for new entries.
    /// </summary>
    public int ExtendId = 1;
    public int Number = 1;
    public int IconSize = 60;
}
