/*
 * Defines an achievement asset in which each AchievementInfo ties a quest type to a list of reward
 * tiers. An editor command derives each entry's display Name from its Type.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
[CreateAssetMenu(fileName = "Achievement", menuName = "Datas/Achievement")]
public class AchievementData : ScriptableObject
{
    public List<AchievementInfo> Infos;
    public List<QuestData> Achievement;

    [ContextMenu("Update name")]
    public void UpdateName()
    {
        for(int i = 0; i< Infos.Count;i++)
        {
            string name = Infos[i].Type.ToString();
            // Scanning starts at the second character, so the name never gains a leading space.
            // For a Type named KillBoss, a space goes in before the B, giving Kill Boss.
            for(int j = 1; j< name.Length;j++)
            {
                if (char.IsUpper(name[j]))
                {
                    name = name.Insert(j, " ");
                    // Steps past the uppercase letter that the insert shifted right, so the same
                    // letter isn't matched again.
                    j++;
                }
            }
            Infos[i].Name = name;
        }
    }
}

[System.Serializable]
public class AchievementInfo
{
    public string Name;
    public TypeQuest Type;
    public List<Achieve> Infos;
    public bool IsGetMax;
}
[System.Serializable]
public class Achieve
{
    public int NumberNeeded;
    public int RewardGold;
    public int RewardGem;
    public int RewardFuel;
}
