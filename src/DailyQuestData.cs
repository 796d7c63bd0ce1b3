/*
 * Quest definitions, also used by AchievementData.Achievement: a quest type with staged goals,
 * each stage having a description, a needed count and a reward.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class QuestData
{
    public string Name;
    public QuestType Type;
    public int ExtendId;
    public int Lvl;

    public bool IsAddByLvl;

    public List<QuestInfor> Infor;
    public QuestData()
    {
        Infor = new List<QuestInfor>();
    }
}
[System.Serializable]
public class QuestInfor
{
    public string Description;
    public int Needed;
    public AllRewardType RewardType;
    public int RewardNum;
}
