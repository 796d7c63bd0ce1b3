/*
 * Holds per-rank perks as an editor-created asset. RankData keeps the ordered list, and each
 * RankInfo stores an icon, a name, two fractional bonuses, three perk flags and an Lp value.
 * GetDescription renders these as bullet-style text.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Sirenix.OdinInspector;
using RODUtils;
using DG.Tweening;

[CreateAssetMenu(fileName = "RankInfo", menuName = "Datas/RankData")]
[Serializable]
public class RankData : ScriptableObject
{
    public List<RankInfo> Infos;
}

[Serializable]
public class RankInfo
{
    [SerializeField] private Sprite _icon;
    [SerializeField] private string _name;
    [SerializeField] private float _perchaseBonus;
    [SerializeField] private float _discount;
    [SerializeField] private bool _isSpinReward;
    [SerializeField] private bool _isDoubleQuest;
    [SerializeField] private bool _isDoubleCoinInCome;
    [SerializeField] private int _lp;

    public RankInfo() { }
    /// <summary>
    /// _lp is not a parameter here, so it keeps its default 0 until it is set through Lp or the
    /// asset.
    /// </summary>
    public RankInfo(Sprite icon, string name, float perchaseBonus, float discount, bool isSpinReward, bool isDoubleQuest, bool isDoubleCoinInCome)
    {
        _icon = icon;
        _name = name;
        _perchaseBonus = perchaseBonus;
        _discount = discount;
        _isSpinReward = isSpinReward;
        _isDoubleQuest = isDoubleQuest;
        _isDoubleCoinInCome = isDoubleCoinInCome;
    }

    public Sprite Icon { get => _icon; set => _icon = value; }
    public string Name { get => _name; set => _name = value; }
    public float PerchaseBonus { get => _perchaseBonus; set => _perchaseBonus = value; }
    public float Discount { get => _discount; set => _discount = value; }
    public bool IsSpinReward { get => _isSpinReward; set => _isSpinReward = value; }
    public bool IsDoubleQuest { get => _isDoubleQuest; set => _isDoubleQuest = value; }
    public bool IsDoubleCoinInCome { get => _isDoubleCoinInCome; set => _isDoubleCoinInCome = value; }
    public int Lp { get => _lp; set => _lp = value; }

    public string GetDescription()
    {
        // Fractions are shown as percentages, so a PerchaseBonus of 0.25 prints as 25 %. The bonus
        // and discount lines always appear, while each flag adds its line only when true. A rank
        // with no flags therefore yields just two lines.
        return $"- Purchase bonus {PerchaseBonus * 100} %" +
            $"\n- Discount {Discount * 100} %" +
            (IsSpinReward ? "\n- Increase spine reward and change" : string.Empty) +
            (IsDoubleQuest ? "\n- Double coin from quest" : string.Empty) +
            (IsDoubleCoinInCome ? "\n- Increase 1,5 time coin income" : string.Empty);
    }
}
