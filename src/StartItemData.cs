/*
 * Defines pre-game items as an asset list. Each item has a name, icon, description, current level
 * and a list of packs, and each pack gives a NumberItem amount for a Cost.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Sirenix.OdinInspector;
using RODUtils;
using DG.Tweening;

[CreateAssetMenu(fileName = "StartItemData", menuName = "Datas/StartItemData")]
public class StartItemData : ScriptableObject
{
    public List<StartItemInfo> Items;
}

[Serializable]
public class StartItemInfo
{
    public string Name;
    public Sprite Icon;
    public string Description;
    public int CurrentLevel;
    public List<ItemPackInfo> Cost;
}

[Serializable]
public class ItemPackInfo
{
    public string Description;
    public string SubDescription;
    public int Cost;
    public int NumberItem;
}
