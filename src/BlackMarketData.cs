/*
 * Black-market asset made of slots. Each slot has its unlock costs and a set of weighted item
 * offers, and it picks one offer by a random roll over the offers' Rate values.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "BlackMarketData", menuName = "Datas/BlackMarketData")]
public class BlackMarketData : ScriptableObject
{
    public List<BlackMarketSlot> Slot;

    public BlackMarketData()
    {
        Slot = new List<BlackMarketSlot>();
    }
}

[System.Serializable]
public class BlackMarketSlot
{
    public AllCurrency UnlockCurrency;
    public int UnlockNum;

    public AllCurrency NoAdsUnlockCurrency;
    public int NoAdsUnlockNum;

    public List<BlackMarketSlotInfor> SlotInfor;


    public BlackMarketSlot()
    {
        SlotInfor = new List<BlackMarketSlotInfor>();
    }

    public BlackMarketSlotInfor GetInfor()
    {
        // Rolls a value between 0 and 99, then subtracts each Rate in turn until the remaining
        // roll falls below one. With rates 50, 30, 20 and a roll of 60, the first rate is passed,
        // leaving 10, which is below 30, so index 1 is chosen.
        float randNum = Random.Range(0f, 99f);
        int i = 0;
        for (; i < SlotInfor.Count; i++)
        {
            float rate = SlotInfor[i].Rate;
            if (randNum < rate)
            {
                break;
            }
            randNum = randNum - rate;
        }
        return SlotInfor[i];
    }
    public int GetInforId()
    {
        // Uses the same roll and walk as GetInfor but returns the chosen index instead of the
        // entry.
        float randNum = Random.Range(0f, 99f);
        int i = 0;
        for (; i < SlotInfor.Count; i++)
        {
            float rate = SlotInfor[i].Rate;
            if (randNum < rate)
            {
                break;
            }
            randNum = randNum - rate;
        }
        return i;
    }
}
[System.Serializable]
public class BlackMarketSlotInfor
{
    public Sprite ItemIcon;
    public AllRewardType ItemType;
    public int ItemExtendId;
    public int ItemNum;


    public AllCurrency CurrencyType;
    public int CurrencyNum;

    public AllCurrency NoAdsCurrencyType;
    public int NoAdsCurrencyNum;

    public float Rate;
}
