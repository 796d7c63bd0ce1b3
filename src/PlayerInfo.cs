using System;
using System.Collections.Generic;
using Sydelio.Common;
using UnityEngine;

/// <summary>
/// The player's saved state: currencies, progress, equipment and purchases. Every change is saved
/// to PlayerPrefs at once and raises its GameEvent.
/// </summary>
[Serializable]
public class PlayerInfo
{
    public const string Key = "PlayerInfo";
    public static int MaximumFuel = 5;
    /// <summary>Raised after the state is loaded or restored from the cloud.</summary>
    public static Action AfterLoadData;

    public int Gold;
    public int Gem;
    public int Fuel = MaximumFuel;
    public int LoyaltyPoint;
    public int ExtraLife;
    public int WatchedAds;
    /// <summary>0-based index of the highest unlocked level.</summary>
    public int CurrentLevel;
    public int IndexShip;
    /// <summary>-1 when no drone is equipped.</summary>
    public int IndexDrone = -1;
    public PlayerProfile PlayerProfile = new PlayerProfile();
    /// <summary>Multiplier of each coin and gem pack, by pack Id: 2 until the first purchase, then 1.</summary>
    public List<int> BonusBuyCoin = new List<int>();
    public List<int> BonusBuyGem = new List<int>();
    /// <summary>Bought store product ids and pack contents.</summary>
    public List<string> BoughtIapPacks = new List<string>();
    public float AllSpent;
    public string OpenDay = DateTime.Today.ToString();
    /// <summary>The player level up to which ship and drone unlocks have been announced.</summary>
    public int ShipUnlockChecked;
    public int DroneUnlockChecked;

    /// <summary>
    /// The equipped card, null when none. The game's data holds no card catalogue, so no card can
    /// be equipped yet.
    /// </summary>
    public IItemShowable GetCardInfo => null;

    #region Currency

    public void AddGold(int number)
    {
        Gold += number;
        SaveData();
        GameEvent.OnGoldChanged?.Invoke(Gold);
    }

    public void AddGem(int number)
    {
        Gem += number;
        SaveData();
        GameEvent.OnGemChanged?.Invoke(Gem);
    }

    public void AddFuel(int number)
    {
        Fuel += number;
        SaveData();
        GameEvent.OnFuelChanged?.Invoke(Fuel, MaximumFuel);
        var countDown = GetFuelCountDown();
        if (Fuel >= MaximumFuel && countDown && !countDown.Done)
        {
            countDown.StopImmediately();
        }
    }

    public bool CheckGold(int number)
    {
        return Gold >= number;
    }

    public bool CheckGem(float number)
    {
        return Gem >= number;
    }

    /// <summary>Spends gold only when there is enough, and tells whether it was spent.</summary>
    public bool UseGold(int number)
    {
        if (!CheckGold(number)) return false;
        Gold -= number;
        SaveData();
        GameEvent.OnGoldChanged?.Invoke(Gold);
        return true;
    }

    /// <summary>
    /// Spends gems only when there are enough. Callers that grant something right after (which
    /// saves) pass isSave false.
    /// </summary>
    public bool UseGem(int number, bool isSave = true)
    {
        if (!CheckGem(number)) return false;
        Gem -= number;
        if (isSave) SaveData();
        GameEvent.OnGemChanged?.Invoke(Gem);
        return true;
    }

    /// <summary>
    /// The fuel countdown's OnComplete: one fuel back, and the next countdown while still below the
    /// maximum.
    /// </summary>
    public void FuelRecovery()
    {
        if (Fuel < MaximumFuel)
        {
            AddFuel(1);
        }
        var countDown = GetFuelCountDown();
        if (Fuel < MaximumFuel && countDown)
        {
            countDown.StartCountDown();
        }
    }

    private static LocalCountDown GetFuelCountDown()
    {
        return MonoService<CountDownController>.Instance ? MonoService<CountDownController>.Instance.CountDownFuel : null;
    }

    public void AddLP(int number)
    {
        LoyaltyPoint += number;
        SaveData();
    }

    public void AddExtraLife(int number)
    {
        ExtraLife += number;
        SaveData();
    }

    public void AddWatchedAds()
    {
        WatchedAds++;
        SaveData();
    }

    /// <summary>
    /// Pays a reward of any kind: the kinds before Ship are the TypeReward ones, Ship and Drone are
    /// bought by extendId (0-based).
    /// </summary>
    public void GetAllRewardType(AllRewardType type, int extendId, int number)
    {
        var gameData = MonoService<GameData>.Instance;
        if (type == AllRewardType.Ship)
        {
            gameData.CurrentAircraftData.BuyShip(extendId);
        }
        else if (type == AllRewardType.Drone)
        {
            gameData.CurrentAircraftData.BuyDrone(extendId);
        }
        else
        {
            gameData.AddnewItem((TypeReward)type, number);
            gameData.SaveInventory();
        }
    }

    #endregion

    #region Bonus and purchases

    /// <summary>Shows the badge while the pack still has its first-time bonus.</summary>
    public void GetFirstTimeBonus(int id, List<int> bonus, GameObject badge)
    {
        badge.SetActive(bonus[id] > 1);
    }

    /// <summary>Uses up the first-time bonus of a bought pack.</summary>
    public void CheckBonusBuy(int id, List<int> bonus, GameObject badge)
    {
        if (bonus[id] > 1)
        {
            bonus[id] = 1;
            SaveData();
        }
        badge.SetActive(false);
    }

    /// <summary>Records a bought product once, with its store price added to the amount spent.</summary>
    public void AddBoughtIapPack(string productId)
    {
        if (BoughtIapPacks.Contains(productId)) return;
        BoughtIapPacks.Add(productId);
        AllSpent += (float)MonoService<UnityIap>.Instance.GetLocalPrice(productId, 0, "$", "USD").localizedPrice;
        SaveData();
    }

    public decimal GetAllSpent()
    {
        return (decimal)AllSpent;
    }

    #endregion

    #region Save

    public void SaveData()
    {
        PlayerPrefs.SetString(Key, JsonUtility.ToJson(this));
        // Purchases write ship and drone levels directly and then save the player, so the
        // aircraft are saved with it.
        if (MonoService<GameData>.Instance && MonoService<GameData>.Instance.CurrentAircraftData != null)
        {
            MonoService<GameData>.Instance.CurrentAircraftData.SaveData();
        }
    }

    public void BackupOnline(ref PlayerServerInfo data)
    {
        data.Gold = Gold;
        data.Gem = Gem;
        data.Fuel = Fuel;
        data.LoyaltyPoint = LoyaltyPoint;
        data.ExtraLife = ExtraLife;
        data.WatchedAds = WatchedAds;
        data.CurrentLevel = CurrentLevel;
        data.IndexShip = IndexShip;
        data.IndexDrone = IndexDrone;
        data.AvatarID = PlayerProfile.AvatarID;
        data.IsVip = PlayerProfile.IsVip;
        data.BonusBuyCoin = new List<int>(BonusBuyCoin);
        data.BonusBuyGem = new List<int>(BonusBuyGem);
        data.BoughtIapPacks = new List<string>(BoughtIapPacks);
        data.AllSpent = AllSpent;
        data.OpenDay = OpenDay;
    }

    public void RestoreOnline(PlayerServerInfo data)
    {
        Gold = data.Gold;
        Gem = data.Gem;
        Fuel = data.Fuel;
        LoyaltyPoint = data.LoyaltyPoint;
        ExtraLife = data.ExtraLife;
        WatchedAds = data.WatchedAds;
        CurrentLevel = data.CurrentLevel;
        IndexShip = data.IndexShip;
        IndexDrone = data.IndexDrone;
        PlayerProfile.AvatarID = data.AvatarID;
        PlayerProfile.IsVip = data.IsVip;
        BonusBuyCoin = new List<int>(data.BonusBuyCoin);
        BonusBuyGem = new List<int>(data.BonusBuyGem);
        BoughtIapPacks = new List<string>(data.BoughtIapPacks);
        AllSpent = data.AllSpent;
        OpenDay = data.OpenDay;
        SaveData();
        GameEvent.OnGoldChanged?.Invoke(Gold);
        GameEvent.OnGemChanged?.Invoke(Gem);
        GameEvent.OnFuelChanged?.Invoke(Fuel, MaximumFuel);
        AfterLoadData?.Invoke();
    }

    #endregion
}

[Serializable]
public class PlayerProfile
{
    public int AvatarID;
    public bool IsVip;
}
