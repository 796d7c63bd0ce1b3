using UnityEngine;

/// <summary>
/// Achievement page. Progress and the number of claimed steps of each achievement are kept in
/// PlayerPrefs by its type; the page carries a notice while a reached step is unclaimed.
/// </summary>
public class AchievementPage : PageBase
{
    [SerializeField] private AchievementData _achievementData;

    public void CheckNotice()
    {
        bool hasReward = false;
        foreach (var info in _achievementData.Infos)
        {
            int claimed = PlayerPrefs.GetInt("AchievementClaimed" + info.Type, 0);
            if (claimed < info.Infos.Count && PlayerPrefs.GetInt("Achievement" + info.Type, 0) >= info.Infos[claimed].NumberNeeded)
            {
                hasReward = true;
                break;
            }
        }
        UIManager.Instance.BottomControler.ShowNotiInBottombar(KindOfNotiBottomBar.Achieve, hasReward);
    }
}
