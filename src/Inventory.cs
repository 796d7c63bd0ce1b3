using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's items, treasure boxes and daily challenge exchange tickets. Callers save after
/// adding; spending a ticket saves at once.
/// </summary>
[Serializable]
public class Inventory
{
    public const string Key = "Inventory";

    public int DailyChallengeExTicket;
    public List<InventoryItem> Items = new List<InventoryItem>();
    public List<InventoryTreasure> Treasures = new List<InventoryTreasure>();

    /// <summary>Adds an item reward (Item3, Item5, Item10, Bomb, ...).</summary>
    public void AddItem(TypeReward type, int number)
    {
        var item = Items.Find(i => i.Type == type);
        if (item == null)
        {
            item = new InventoryItem { Type = type };
            Items.Add(item);
        }
        item.Number += number;
    }

    public void AddTreasure(TreasureType type, int number)
    {
        var treasure = Treasures.Find(t => t.Type == type);
        if (treasure == null)
        {
            treasure = new InventoryTreasure { Type = type };
            Treasures.Add(treasure);
        }
        treasure.Number += number;
    }

    /// <summary>Spends tickets only when there are enough, and tells whether they were spent.</summary>
    public bool UseExTicket(int number)
    {
        if (DailyChallengeExTicket < number) return false;
        DailyChallengeExTicket -= number;
        SaveData();
        return true;
    }

    public void SaveData()
    {
        PlayerPrefs.SetString(Key, JsonUtility.ToJson(this));
    }
}

[Serializable]
public class InventoryItem
{
    public TypeReward Type;
    public int Number;
}

[Serializable]
public class InventoryTreasure
{
    public TreasureType Type;
    public int Number;
}
