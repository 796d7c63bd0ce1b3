using System;
using System.Collections.Generic;

/// <summary>
/// The cloud copy of the player: PlayerInfo.BackupOnline and AircraftData.BackupDataOnline fill
/// it, their RestoreOnline read it back.
/// </summary>
[Serializable]
public class PlayerServerInfo
{
    public int Gold;
    public int Gem;
    public int Fuel;
    public int LoyaltyPoint;
    public int ExtraLife;
    public int WatchedAds;
    public int CurrentLevel;
    public int IndexShip;
    public int IndexDrone;
    public int AvatarID;
    public bool IsVip;
    public List<int> BonusBuyCoin = new List<int>();
    public List<int> BonusBuyGem = new List<int>();
    public List<string> BoughtIapPacks = new List<string>();
    public float AllSpent;
    public string OpenDay;
    public List<AircraftInfor> Ships = new List<AircraftInfor>();
    public List<AircraftInfor> Drones = new List<AircraftInfor>();
}
