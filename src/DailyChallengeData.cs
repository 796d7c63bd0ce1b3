/*
 * Asset listing daily challenges, each a level range and a reward, plus a separate reward list;
 * RandomLvl draws a level for one challenge by index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "DailyChallengeData", menuName = "Datas/DailyChallengeData")]
public class DailyChallengeData : ScriptableObject
{
    public List<DailyChallenge> LsChallenge;

    public List<DailyChallengeReward> Rewards;
	
	public int RandomLvl(int index){
		var data = LsChallenge[index];
		// Unity's integer Random.Range excludes its upper bound, so the +1 makes MaxLvl reachable:
		// MinLvl 3 and MaxLvl 5 yield 3, 4 or 5.
		return UnityEngine.Random.Range(data.MinLvl, data.MaxLvl + 1);
	}
}

[Serializable]
public class DailyChallenge
{
	public int MinLvl;
	public int MaxLvl;
	public int Reward;
}

[Serializable]
public class DailyChallengeReward
{
    public AllRewardType Type;
    public int ExtendId;
    public int Number;
    public Sprite Icon;
    public int Needed;
}
