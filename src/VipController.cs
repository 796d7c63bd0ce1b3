using System;
using UnityEngine;

/// <summary>
/// Keeps the bought remove-ads state (GameData.IsRemoveAds) across restarts.
/// </summary>
[Serializable]
public class VipController
{
    private const string RemoveAdsKey = "IsRemoveAds";

    public void LoadData()
    {
        GameData.IsRemoveAds = PlayerPrefs.GetInt(RemoveAdsKey, 0) == 1;
    }

    public void BoughtRemoveAds()
    {
        GameData.IsRemoveAds = true;
        PlayerPrefs.SetInt(RemoveAdsKey, 1);
    }
}
