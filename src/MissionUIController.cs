using System;
using UnityEngine;

/// <summary>
/// The daily mission list of the mission page. New missions come each day, so the page carries a
/// notice until the list has been seen that day.
/// </summary>
public class MissionUIController : MonoBehaviour
{
    private const string SeenDayKey = "MissionSeenDay";

    [SerializeField] private MissionPage _missionPage;

    private void OnEnable()
    {
        PlayerPrefs.SetString(SeenDayKey, Today());
        CheckNotice();
    }

    public void CheckNotice()
    {
        _missionPage.IsHaveMission = PlayerPrefs.GetString(SeenDayKey, "") != Today();
    }

    private static string Today()
    {
        return DateTime.Today.ToString("yyyy-MM-dd");
    }
}
