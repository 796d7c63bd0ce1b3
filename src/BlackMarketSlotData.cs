using System;
using System.Collections.Generic;
using Sydelio.Common;
using UnityEngine;

/// <summary>
/// The player's Black Market state, one entry per slot of BlackMarketData: the stock entry on
/// sale, whether the slot is unlocked and its item sold, and the ads watched toward the current
/// price. Every change is saved.
/// </summary>
[Serializable]
public class BlackMarketSlotData
{
    private const string SaveKey = "BlackMarketSlotData";

    public List<BlackMarketSlotState> Slots = new List<BlackMarketSlotState>();

    public static BlackMarketSlotData LoadData()
    {
        var data = JsonUtility.FromJson<BlackMarketSlotData>(PlayerPrefs.GetString(SaveKey));
        return data ?? new BlackMarketSlotData();
    }

    public void SaveData()
    {
        PlayerPrefs.SetString(SaveKey, JsonUtility.ToJson(this));
    }

    public int GetSlotInforId(int id)
    {
        return GetSlot(id).InforId;
    }

    public bool CheckUnlock(int id)
    {
        return GetSlot(id).IsUnlock;
    }

    /// <summary>
    /// The ad count starts over, so the item's own ad price is counted from zero.
    /// </summary>
    public void UnlockSlot(int id)
    {
        var slot = GetSlot(id);
        slot.IsUnlock = true;
        slot.AdsWatched = 0;
        SaveData();
    }

    public int GetAdsWatched(int id)
    {
        return GetSlot(id).AdsWatched;
    }

    public void WatchAds(int id)
    {
        GetSlot(id).AdsWatched++;
        SaveData();
    }

    public bool GetSold(int id)
    {
        return GetSlot(id).IsSold;
    }

    public void Sold(int id)
    {
        var slot = GetSlot(id);
        slot.IsSold = true;
        slot.AdsWatched = 0;
        SaveData();
    }

    /// <summary>
    /// Draws new stock for every slot and puts it back on sale. Unlocked slots stay unlocked; a
    /// locked slot keeps the ads watched toward its unlock.
    /// </summary>
    public void ResetMarket()
    {
        var market = MonoService<GameData>.Instance.BlackMarketData.Slot;
        for (int i = 0; i < market.Count; i++)
        {
            var slot = GetSlot(i);
            slot.InforId = market[i].GetInforId();
            slot.IsSold = false;
            if (slot.IsUnlock)
            {
                slot.AdsWatched = 0;
            }
        }
        SaveData();
    }

    private BlackMarketSlotState GetSlot(int id)
    {
        while (Slots.Count <= id)
        {
            Slots.Add(new BlackMarketSlotState());
        }
        return Slots[id];
    }
}

[Serializable]
public class BlackMarketSlotState
{
    public int InforId;
    public bool IsUnlock;
    public bool IsSold;
    public int AdsWatched;
}
