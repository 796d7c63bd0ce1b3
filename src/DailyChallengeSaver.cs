using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Today's daily challenges, one per DailyChallengeData.LsChallenge entry: a level (1-based) drawn
/// in its range and whether it is done. New ones are drawn on a new day.
/// </summary>
[Serializable]
public class DailyChallengeSaver
{
    public const string Key = "DailyChallengeSaver";

    public string Day;
    public List<DailyChallengeInfor> DailyInfor = new List<DailyChallengeInfor>();

    /// <summary>Draws new challenges when the saved ones are from another day, or out of step with the data.</summary>
    public void CheckNewDay(DailyChallengeData data)
    {
        var today = DateTime.Today.ToString("yyyy-MM-dd");
        if (Day == today && DailyInfor.Count == data.LsChallenge.Count) return;
        Day = today;
        DailyInfor = new List<DailyChallengeInfor>();
        for (int i = 0; i < data.LsChallenge.Count; i++)
        {
            DailyInfor.Add(new DailyChallengeInfor { Lvl = data.RandomLvl(i), IsDone = false });
        }
        SaveData();
    }

    /// <summary>Marks today's challenges on the won level (1-based) done and pays their tickets, once.</summary>
    public void LevelWon(int lvl, DailyChallengeData data, Inventory inventory)
    {
        for (int i = 0; i < DailyInfor.Count; i++)
        {
            if (DailyInfor[i].IsDone || DailyInfor[i].Lvl != lvl) continue;
            DailyInfor[i].IsDone = true;
            inventory.DailyChallengeExTicket += data.LsChallenge[i].Reward;
        }
        inventory.SaveData();
        SaveData();
    }

    public void SaveData()
    {
        PlayerPrefs.SetString(Key, JsonUtility.ToJson(this));
    }
}
