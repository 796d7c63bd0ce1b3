using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Sydelio.Common;
using UnityEngine;

/// <summary>
/// Holds the data assets and the player's saved state. The state is loaded from PlayerPrefs when
/// the object wakes; each part saves itself when it changes.
/// </summary>
public class GameData : MonoService<GameData>
{
    /// <summary>The device's region as a three-letter code, e.g. "USA".</summary>
    public static string Region = string.Empty;
    public static bool IsRemoveAds;

    [Header("Datas")]
    public AvatarData AvatarData;
    public ItemsData ItemsData;
    public EnemiesData EnemiesData;
    public ShipsUpgradeData ShipsUpgradeData;
    public DronesUpgradeData DronesUpgradeData;
    public RankData RankData;
    public ShopCoinData ShopCoinData;
    public SpecialPackageData SpecialData;
    public BlackMarketData BlackMarketData;
    public PackData PackData;
    public PacksItemData PacksItemData;
    public DailyChallengeData DailyChallengeData;
    public HalloweenData HalloweenData;
    public BossInformation BossInformation;

    [Header("Saved")]
    [NonSerialized] public BlackMarketSlotData BlackMarketSlotData;
    public VipController VipController = new VipController();
    [NonSerialized] public PlayerInfo PlayerInfo;
    [NonSerialized] public AircraftData CurrentAircraftData;
    [NonSerialized] public Inventory Inventory;
    [NonSerialized] public DailyChallengeSaver DailyChallengeSaver;

    private bool _isDontLoadAds;

    public override void OnAwake()
    {
        Region = RegionInfo.CurrentRegion.ThreeLetterISORegionName;
        VipController.LoadData();

        PlayerInfo = Load<PlayerInfo>(PlayerInfo.Key) ?? new PlayerInfo();
        // Each shop pack starts with its first-time bonus.
        while (PlayerInfo.BonusBuyCoin.Count < ShopCoinData.Coins.Count) PlayerInfo.BonusBuyCoin.Add(2);
        while (PlayerInfo.BonusBuyGem.Count < ShopCoinData.Gem.Count) PlayerInfo.BonusBuyGem.Add(2);

        CurrentAircraftData = Load<AircraftData>(AircraftData.Key);
        var isNewPlayer = CurrentAircraftData == null;
        if (isNewPlayer) CurrentAircraftData = new AircraftData();
        CurrentAircraftData.Fit(ShipsUpgradeData.Ships.Count, DronesUpgradeData.Drones.Count);
        // A new player owns the first ship, the one equipped.
        if (isNewPlayer && CurrentAircraftData.Ships.Count > 0) CurrentAircraftData.Ships[0].Level = 0;

        Inventory = Load<Inventory>(Inventory.Key) ?? new Inventory();
        BlackMarketSlotData = BlackMarketSlotData.LoadData();

        DailyChallengeSaver = Load<DailyChallengeSaver>(DailyChallengeSaver.Key) ?? new DailyChallengeSaver();
        DailyChallengeSaver.CheckNewDay(DailyChallengeData);

        PlayerInfo.SaveData();
        PlayerInfo.AfterLoadData?.Invoke();
    }

    private static T Load<T>(string key) where T : class
    {
        return JsonUtility.FromJson<T>(PlayerPrefs.GetString(key));
    }

    /// <summary>
    /// Brings the fuel up to date with its countdown, which ran while the game was closed: one fuel
    /// for each finished cycle, and the countdown running while fuel is below the maximum.
    /// </summary>
    public void CurrentLoad()
    {
        var countDown = MonoService<CountDownController>.Instance ? MonoService<CountDownController>.Instance.CountDownFuel : null;
        if (!countDown) return;
        if (countDown.NumberTimeCount > 0 && PlayerInfo.Fuel < PlayerInfo.MaximumFuel)
        {
            PlayerInfo.AddFuel(Math.Min(countDown.NumberTimeCount, PlayerInfo.MaximumFuel - PlayerInfo.Fuel));
            countDown.NumberTimeCount = 0;
        }
        if (PlayerInfo.Fuel < PlayerInfo.MaximumFuel && countDown.Done)
        {
            countDown.StartCountDown();
        }
    }

    public void SavePlayerInfo()
    {
        PlayerInfo.SaveData();
    }

    public void SaveInventory()
    {
        Inventory.SaveData();
    }

    /// <summary>Grants currency to the player, and any other item to the inventory.</summary>
    public void AddnewItem(TypeReward type, int number)
    {
        switch (type)
        {
            case TypeReward.Coin:
                PlayerInfo.AddGold(number);
                break;
            case TypeReward.Gem:
                PlayerInfo.AddGem(number);
                break;
            case TypeReward.Fuel:
                PlayerInfo.AddFuel(number);
                break;
            default:
                Inventory.AddItem(type, number);
                break;
        }
    }

    /// <summary>The highest rank whose loyalty points the player has reached.</summary>
    public RankInfo GetRankInfo()
    {
        RankInfo rank = null;
        foreach (var info in RankData.Infos)
        {
            if (info.Lp <= PlayerInfo.LoyaltyPoint) rank = info;
        }
        return rank ?? new RankInfo();
    }

    /// <summary>Ships whose unlock level the player reached since the last check, as (name, icon).</summary>
    public List<(string, Sprite)> CheckShipUnlock()
    {
        var result = NewUnlocks(ShipsUpgradeData.Ships.Select(ship => (ship.LevelUnlock, ship.Name, ship.Icon)), PlayerInfo.ShipUnlockChecked);
        PlayerInfo.ShipUnlockChecked = PlayerInfo.CurrentLevel;
        PlayerInfo.SaveData();
        return result;
    }

    /// <summary>Drones whose unlock level the player reached since the last check, as (name, icon).</summary>
    public List<(string, Sprite)> CheckDroneUnlock()
    {
        var result = NewUnlocks(DronesUpgradeData.Drones.Select(drone => (drone.LevelUnlock, drone.Name, drone.Icon)), PlayerInfo.DroneUnlockChecked);
        PlayerInfo.DroneUnlockChecked = PlayerInfo.CurrentLevel;
        PlayerInfo.SaveData();
        return result;
    }

    private List<(string, Sprite)> NewUnlocks(IEnumerable<(int LevelUnlock, string Name, Sprite Icon)> aircraft, int checkedLevel)
    {
        return aircraft.Where(a => a.LevelUnlock > checkedLevel && a.LevelUnlock <= PlayerInfo.CurrentLevel)
            .Select(a => (a.Name, a.Icon)).ToList();
    }

    /// <summary>
    /// Called before a store or video overlay, so the return from it does not count as the player
    /// coming back to the game.
    /// </summary>
    public void DontLoadAds()
    {
        _isDontLoadAds = true;
    }

    private void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus) return;
        // Back from the background: the timers (stopped on pause) restart from their saved state.
        if (MonoService<CountDownController>.Instance)
        {
            MonoService<CountDownController>.Instance.LoadData();
            CurrentLoad();
        }
        // Only a return from an overlay of the game's own is let through without an ad; Ads has no
        // ad to show on a plain return yet.
        _isDontLoadAds = false;
    }
}
