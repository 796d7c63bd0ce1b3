using System;
using System.Collections.Generic;
using Sydelio.Common;
using UnityEngine;

/// <summary>
/// The player's ships and drones, in the order of ShipsUpgradeData and DronesUpgradeData. A Level
/// of -1 means not owned.
/// </summary>
[Serializable]
public class AircraftData
{
    public const string Key = "AircraftData";

    public List<AircraftInfor> Ships = new List<AircraftInfor>();
    public List<AircraftInfor> Drones = new List<AircraftInfor>();

    /// <summary>
    /// Gives each ship and drone of the data an entry, locked for the ones added since the save.
    /// </summary>
    public void Fit(int shipCount, int droneCount)
    {
        while (Ships.Count < shipCount) Ships.Add(new AircraftInfor());
        while (Drones.Count < droneCount) Drones.Add(new AircraftInfor());
    }

    /// <summary>Owns the ship (0-based index) at level 0; a ship already owned keeps its level.</summary>
    public void BuyShip(int index, bool isEquip = false)
    {
        Buy(Ships[index]);
        SaveData();
        if (isEquip)
        {
            var playerInfo = MonoService<GameData>.Instance.PlayerInfo;
            playerInfo.IndexShip = index;
            playerInfo.SaveData();
        }
    }

    /// <summary>Owns the drone (0-based index) at level 0; a drone already owned keeps its level.</summary>
    public void BuyDrone(int index)
    {
        Buy(Drones[index]);
        SaveData();
    }

    private static void Buy(AircraftInfor aircraft)
    {
        if (aircraft.Level < 0) aircraft.Level = 0;
    }

    public void SaveData()
    {
        PlayerPrefs.SetString(Key, JsonUtility.ToJson(this));
    }

    public void BackupDataOnline(ref PlayerServerInfo data)
    {
        data.Ships = Copy(Ships);
        data.Drones = Copy(Drones);
    }

    public void RestoreOnline(List<AircraftInfor> ships, List<AircraftInfor> drones)
    {
        var shipCount = Ships.Count;
        var droneCount = Drones.Count;
        Ships = Copy(ships);
        Drones = Copy(drones);
        Fit(shipCount, droneCount);
        SaveData();
    }

    private static List<AircraftInfor> Copy(List<AircraftInfor> list)
    {
        return list.ConvertAll(item => new AircraftInfor { Level = item.Level, Rank = item.Rank });
    }
}

/// <summary>One owned or locked ship or drone. Rank starts at 1.</summary>
[Serializable]
public class AircraftInfor
{
    public int Level = -1;
    public int Rank = 1;
}
