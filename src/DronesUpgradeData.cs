/*
 * Drone catalogue asset: a list of drones, each with shop, display and per-level data, found by
 * exact name through GetIndex. GetBase and ToString(int) turn a level into display text and clamp
 * levels past the end of Levels to its last entry. ToShipData copies a drone into an
 * AircraftDataShow record.
 */
using System;
using System.Collections.Generic;
using Sydelio;
using Sydelio.Common;
using UnityEngine;
using UnityEngine.UI;

[CreateAssetMenu(fileName = "DronesUpgradeData", menuName = "Datas/DronesUpgradeData")]
public class DronesUpgradeData : ScriptableObject
{
    public List<DroneUpgradeData> Drones = new List<DroneUpgradeData>();

    /// <summary>
    /// Ordinal, case-sensitive match on Name; returns the first matching index, or -1 when no drone
    /// has that name.
    /// </summary>
    public int GetIndex(string droneName)
    {
        return Drones.FindIndex(drone => string.Compare(drone.Name, droneName,
                                    StringComparison.Ordinal) == 0);
    }
}

[Serializable]
public class DroneUpgradeData
{
    public Sprite                   Icon;
    public Sprite                   ClassIcon;
    public Sprite                   EvolveItemIcon;
    public string                   Name;
    public string                   Description;
    public float                    BulletDame;
    public int                      NumberStar;
    public int                      CombatPower;
    public int                      VideoCount;
    public int                      CoinPrice;
    public int                      GemPrice;
    public int                      LevelUnlock;
    public string                   BuyDescription;
    public List<Sprite>             Icons = new List<Sprite>();
    public Region                   Region;
    public SpecialEvent             Event;
    public List<AircraftEvolveData> EvolveDatas = new List<AircraftEvolveData>();

    public List<DroneLevelData> Levels    = new List<DroneLevelData>();
    public List<DroneLevelData> OldLevels = new List<DroneLevelData>();

    /// <summary>
    /// Level -1 or 0 returns the base CombatPower; level n returns Levels[n - 1] with n capped at
    /// Levels.Count, so with three levels both 3 and 5 read Levels[2].
    /// </summary>
    public string GetBase(int currentLevel)
    {
        var index = currentLevel > Levels.Count ? Levels.Count : currentLevel;
        return currentLevel == -1 || currentLevel == 0
                   ? CombatPower.ToString()
                   : Levels[index - 1].CombatPower.ToString();
    }

    /// <summary>
    /// An overload, not an override of object.ToString. The GamePlayState service's TypeGame
    /// chooses between power and damage, and damage is shown times 100, so Dam 0.25 reads as 25.
    /// </summary>
    public string ToString(int level)
    {
        var destription = "";
        var showPower   = Service<GamePlayState>.Instance.TypeGame == TypeGame.CombatPower;
        var additional  = string.Empty;
        if (level == -1)
        {
            destription = Description;
            additional  = showPower ? "Base power: " + CombatPower : "Base damage: " + BulletDame * 100;
        }
        else
        {
            // Levels past the end use the last entry and drop the word Next: with four levels,
            // level 2 shows Next power from Levels[2], while 4 or more show Power from Levels[3].
            var data = Levels[level >= Levels.Count ? Levels.Count - 1 : level];
            additional = showPower
                             ? (level >= Levels.Count ? "Power: " : "Next power: ") + data.CombatPower
                             : (level >= Levels.Count ? "Damage: " : "Next damage: ") + data.Dam * 100;
        }
        // For any level other than -1 the text starts with a newline, since the description part
        // stays empty.
        return destription + "\n" + additional;
    }

    public AircraftDataShow ToShipData()
    {
        var data = new AircraftDataShow
                   {
                       Icon            = Icon,
                       Icons           = Icons,
                       ClassIcon       = ClassIcon,
                       EvolveItemIcon  = EvolveItemIcon,
                       Name            = Name,
                       Description     = Description,
                       BulletDame      = BulletDame,
                       Star            = NumberStar,
                       Region          = Region,
                       GemPrice        = GemPrice,
                       CoinPrice       = CoinPrice,
                       VideoCount      = VideoCount,
                       CombatPower     = CombatPower,
                       LevelUnlock     = LevelUnlock,
                       Event           = Event,
                       EvolveDatas     = EvolveDatas,
                       BuyDescription  = BuyDescription,
        };
        // Each ShipLevelData takes only CombatPower, Coin and Gem from its DroneLevelData; an
        // empty Levels list yields an empty list.
        data.Levels = new List<ShipLevelData>();
        for (int i = 0; i < Levels.Count; i++)
        {
            data.Levels.Add(new ShipLevelData {
                                               CombatPower = Levels[i].CombatPower,
                                               Coin        = Levels[i].Coin,
                                               Gem         = Levels[i].Gem,
            });
        }
        return data;
    }
}
