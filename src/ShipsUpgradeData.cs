/*
 * Describes each ship's static data and turns it into a display object that also carries player
 * progress. ShipsUpgradeData looks ships up by name. ShipUpgradeData stores base power, per-level
 * power, prices and evolve data, and formats power text. AircraftDataShow is filled by ToShipData
 * and then given Order, CurrentLevel and Rank to serve the item list interface. The level helpers
 * mix 1-based levels with a 0-based Levels list and clamp past the end to the last entry.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Sirenix.OdinInspector;
using RODUtils;
using DG.Tweening;

[CreateAssetMenu(fileName = "ShipsUpgradeData", menuName = "Datas/ShipsUpgradeData")]
public class ShipsUpgradeData : ScriptableObject
{
    public List<ShipUpgradeData> Ships = new List<ShipUpgradeData>();

    public int GetIndex(string shipName)
    {
        // Uses a case-insensitive ordinal match and returns -1 when no ship has that name.
        return Ships.FindIndex(ship => String.Compare(ship.Name, shipName, StringComparison.OrdinalIgnoreCase) == 0);
    }
}

[Serializable]
public class ShipUpgradeData
{
    public Sprite Icon;
    public Sprite ClassIcon;
    public Sprite EvolveItemIcon;
    public string Name;
    public string Description;
    public float BulletDame;
    public int Star = 1;
    public Region Region;
    public SpecialEvent Event;
    public List<Sprite> Icons = new List<Sprite>();    
    public List<ShipLevelData> Levels = new List<ShipLevelData>();
    public List<ShipLevelData> OldLevels = new List<ShipLevelData>();
    public int GemPrice = 5;
    public int CoinPrice = 100;
    public int VideoCount;
    public int CombatPower = 0;
    public int LevelUnlock;
    public string BuyDescription;
    public List<AircraftEvolveData> EvolveDatas = new List<AircraftEvolveData>();

    public ShipUpgradeData()
    {
        // Each new instance starts with 20 empty level entries.
        Levels = new List<ShipLevelData>();
        for (int i = 0; i < 20; i++)
        {
            Levels.Add(new ShipLevelData());
        }
    }

    public string GetBase(int currentLevel)
    {
        // currentLevel is 1-based and clamped to the list length. With 20 levels, 3 reads
        // Levels[2] and 25 reads Levels[19], while -1 and 0 give the base power.
        int index = currentLevel > Levels.Count ? Levels.Count : currentLevel;
        return currentLevel == -1 || currentLevel == 0  ? CombatPower.ToString() : Levels[index - 1].CombatPower.ToString();
    }

    public new string ToString(int level)
    {
        string description = string.Empty;
        string info = string.Empty;

        if (level == -1)
        {
            description = Description;
            info = $"Base power: {CombatPower}";
        }
        else
        {
            // Other levels show Levels[level], one step ahead of GetBase(level); level 5, for
            // example, shows Levels[5] as the next power. At or past the end, the text shows the
            // last entry labelled as the current power, with an empty description part.
            ShipLevelData levelData = Levels[level >= Levels.Count ? Levels.Count - 1 : level];
            info = $"{(level >= Levels.Count ? "Power: " : "Next power: ")}{levelData.CombatPower}";
        }

        return description + "\n" + info;
    }

    protected string GetCombatPower(int level) 
    {
        // Shifts to 0-based and clamps both ends, so level 0 or below reads Levels[0]. GetBase
        // returns the base power there instead.
        level -= 1;
        return (level < 0 ? Levels[0].CombatPower : Levels[level >= Levels.Count ? Levels.Count - 1 : level].CombatPower).ToString();
    }

    public AircraftDataShow ToShipData()
    {
        // Lists are assigned by reference, so the display object shares Levels, Icons and
        // EvolveDatas with this data. OldLevels is not carried over.
        var data = new AircraftDataShow
        {
            Icon = Icon,
            Icons = Icons,
            ClassIcon = ClassIcon,
            EvolveItemIcon = EvolveItemIcon,
            Name = Name,
            Description = Description,
            BuyDescription = BuyDescription,
            BulletDame = BulletDame,
            Star = Star,
            Region = Region,
            Event = Event,
            Levels = Levels,
            GemPrice = GemPrice,
            CoinPrice = CoinPrice,
            VideoCount = VideoCount,
            CombatPower = CombatPower,
            LevelUnlock = LevelUnlock,
            EvolveDatas = EvolveDatas,
        };

        return data;
    }
}

public class AircraftDataShow : ShipUpgradeData, IItemShowable
{
    public int Order;
    public int CurrentLevel;
    public int VideoSeen;
    public bool IsUnlock;
    public int Rank;

    #region Item interface
    public int OrderInList => Order;
    public Sprite ClassIconShow => ClassIcon;
    /// <summary>
    /// Rank is 1-based, so rank 1 shows Icons[0].
    /// </summary>
    public Sprite IconShow => Icons[NumberStarShow - 1];
    public string NameShow => Name;
    public string DescriptionShow => Description;
    public int NumberStarShow => Rank;
    public int BorderShow => Star;
    public string LevelShow 
    {
        get
        {
            if (EvolveDatas.Count > 0)
            {
                // Negative levels display as 0. Rank 5 uses a fixed cap of 150, and other ranks
                // use the MaxLvl of the matching evolve entry; rank 2 with MaxLvl 40 at level 12
                // gives "12 / 40".
                if (NumberStarShow == 5)
                    return (CurrentLevel <= 0 ? 0 : CurrentLevel) + " / " + "150";
                else
                    return (CurrentLevel <= 0 ? 0 : CurrentLevel) + " / " + EvolveDatas[NumberStarShow - 1].MaxLvl;
            }
            return "Dont have data";
        }
    }

    public string Info => "null_data";
    public string GetBonusLevel => "null_data";
    public string GetShortInfo => GetCombatPower(CurrentLevel);

    public bool IsSelected { get; set; }

    public CardType CardType => CardType.None;

    public bool IsEquip 
    {   
        get 
        {
            if (!GameData.Instance)
                return false;
            // Compares Order against the equipped ship or drone index, depending on which
            // equipment type is selected, and reports false when no GameData exists.
            var indexEquip = (EquipmentPage.TypeItemSelected == EquipmentType.Ship ? GameData.Instance.PlayerInfo.IndexShip : GameData.Instance.PlayerInfo.IndexDrone);
            return Order == indexEquip; 
        } 
    }

    public string BuyDescriptionShow => BuyDescription;
    #endregion

    /// <summary>
    /// A lvlDelta of 1 at level 4 reads Levels[4], which is the power one level up.
    /// </summary>
    public string GetCp(int lvlDelta) => GetCombatPower(CurrentLevel + lvlDelta);

    public AircraftEvolveData GetEvolveData(int rankDelta = 0) 
    {
        int rank = NumberStarShow + rankDelta;
        // Past the last evolve entry it returns a new entry built from the level count instead of
        // indexing out of range.
        if (rank > EvolveDatas.Count)
            return new AircraftEvolveData(Levels.Count);

        return EvolveDatas[rank - 1];
    }
    
    /// <summary>
    /// Evolving needs a positive level equal to the current rank's MaxLvl.
    /// </summary>
    public bool CheckCanEvolve() => CurrentLevel > 0 && GetEvolveData().MaxLvl == CurrentLevel;
}

[Serializable]
public class ShipLevelData
{
    public int CombatPower;
    public int Coin;
    public int Gem;
}

[Serializable]
public class AircraftEvolveInfor
{
    public EvolveInforType Type;
    public AircraftEvolveInfor() { }
    public AircraftEvolveInfor(EvolveInforType type) => Type = type;
}
