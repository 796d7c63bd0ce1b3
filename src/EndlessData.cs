/*
 * Endless-mode configuration asset with four lists: score ranks with their rewards, rewards tied
 * to round numbers, reward icons, and skip options pairing a wave with a score. All entries are
 * plain serializable records with no logic.
 */
using System;
using System.Collections.Generic;
using Sydelio.Common;
using UnityEngine;

[CreateAssetMenu(fileName = "EndlessData", menuName = "Datas/EndlessData")]
public class EndlessData : ScriptableObject
{
    public List<EndlessRankInfor>    RankInfor    = new List<EndlessRankInfor>();
    public List<EndlessRoundReward>  RoundRewards = new List<EndlessRoundReward>();
    public List<Sprite>              RewardIcons  = new List<Sprite>();
    public List<EndlessSkipItem>     SkipItems    = new List<EndlessSkipItem>();
}

[Serializable]
public class EndlessRewardInfor
{
    public EndlessRewardType Type;
    public Sprite            Icon;
    public int               Number;
}

[Serializable]
public class EndlessRankInfor
{
    public EndlessRank Title;
    public Sprite RankIcon;
    public int    NeededScore;
    public List<EndlessRewardInfor> Rewards = new List<EndlessRewardInfor>();
}

[Serializable]
public class EndlessRoundReward
{
    /// <summary>
    /// Round number whose rewards are listed in Infor.
    /// </summary>
    public int                      InRound;
    public List<EndlessRewardInfor> Infor = new List<EndlessRewardInfor>();
}

[Serializable]
public class EndlessSkipItem
{
	public int Wave;
	public int Score;
}
