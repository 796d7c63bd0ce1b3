/*
 * Boss battle asset holding the easy, medium and hard boss lists, each with shared per-mode gift
 * and fuel settings. It also provides a static accessor for unlock progress, which is kept as JSON
 * in PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "BossBattleData", menuName = "Datas/BossBattleData")]
public class BossBattleData : ScriptableObject
{
    private static ModeUnlockedBB _modeUnlockedBb;

    public static string LevelOfDiffKey = "LevelOfDifficultBB";

    [Header("Easy Mode")] [Space(30)]
    public BossInfoEasyMode BossesInfoEasyMode = new BossInfoEasyMode();

    [Header("Medium Mode")] [Space(30)]
    public BossInfoMediumMode BossesInfoMediumMode = new BossInfoMediumMode();

    [Header("Hard Mode")] [Space(30)]
    public BossInfoHardMode BossesInfoHardMode = new BossInfoHardMode();

    public static ModeUnlockedBB ModeUnlockedBb
    {
        get
        {
            // On first use, loads the saved progress. When nothing parses, a default
            // ModeUnlockedBB is created and saved so that later reads find it.
            if (_modeUnlockedBb == null)
            {
                // The literal key matches the default of ModeUnlockedBB.UnlockedBBKey, which the
                // later reads use.
                var modeUnlockedBb = JsonUtility.FromJson<ModeUnlockedBB>(PlayerPrefs.GetString("UnlockedBBKey"));
                if (modeUnlockedBb != null)
                {
                    _modeUnlockedBb = modeUnlockedBb;
                }
                else
                {
                    _modeUnlockedBb = new ModeUnlockedBB();
                    PlayerPrefs.SetString(_modeUnlockedBb.UnlockedBBKey, JsonUtility.ToJson(_modeUnlockedBb));
                }
            }

            // Runs on every get, so the cached object is always replaced by what PlayerPrefs
            // holds. A value given to the setter lasts only until the next get unless it was also
            // saved.
            _modeUnlockedBb = JsonUtility.FromJson<ModeUnlockedBB>(PlayerPrefs.GetString(_modeUnlockedBb.UnlockedBBKey));
            return _modeUnlockedBb;
        }
        set => _modeUnlockedBb = value;
    }
}
[System.Serializable]
public class BossBattleInfo
{
    [Header("BOSS KEY")]
    public int BossKey;
    [Header("-----------------Choose only one of three Rewards-------------------------")]
    public List<int> Gifts;
    public int Gem;
    public int Coin;
    public int GemSkipPrice;
}

[System.Serializable]
public class BossInforBase
{
    /// <summary>
    /// Settings shared by every mode's boss list; each subclass adds only its own list.
    /// </summary>
    public int KindOfGift;
    public int NumOfGift;
    public int FuelNeed;
}

[System.Serializable]
public class BossInfoEasyMode : BossInforBase
{
    public List<BossBattleInfo> BossesInfoEasyMode = new List<BossBattleInfo>();
}
[System.Serializable]
public class BossInfoMediumMode : BossInforBase
{
    public List<BossBattleInfo> BossesInfoMediumMode = new List<BossBattleInfo>();
}

[System.Serializable]
public class BossInfoHardMode : BossInforBase
{
    public List<BossBattleInfo> BossesInfoHardMode = new List<BossBattleInfo>();
}

public class ModeUnlockedBB
{
    public int EasyUnlockedIndex;

    public int MediumUnlockedIndex;

    public int HardUnlockedIndex;

    public int EasyUnlockedUiIndex;

    public int MediumUnlockedUiIndex;

    public int HardUnlockedUiIndex;

    /// <summary>
    /// PlayerPrefs key this object is saved under. Because it is a public field, it is written into
    /// the JSON as well.
    /// </summary>
    public string UnlockedBBKey = "UnlockedBBKey";
}
