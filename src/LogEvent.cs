/*
 * Static helpers that turn game actions into analytics calls on Events. They cover level start,
 * replay and end per mode, ship, drone and item use or trial, and coin and gem income per mode and
 * level. They also log aircraft purchases. Event names are built by joining the constant names and
 * prefixes with level numbers or indices.
 */
using Sydelio;
using Sydelio.Common;
using UnityEngine;

public class LogEvent
{
    public const string Iap = "In_App_Purchase";
    public const string BuySuccess = "Buy_Success";
    public const string VideoWatch = "Watch_Video";
    public const string FinishGame = "Finish_Game";

    public const string Video = "Video";
    public const string VideoGem = "Watch_Gem";
    public const string VideoFuel = "Watch_Fuel";
    public const string VideoCoin = "Watch_Coin";
    public const string VideoCoinDouble = "Watch_Coin_Double";
    public const string VideoCoinInSelect = "Watch_Coin_Select";
    public const string VideoCoinDoubleEndless = "Watch_Coin_Double_Endless";

    public const string ItemUse = "ItemUse";
    public const string ItemBuy = "ItemBuy";

    public const string Normal = "Normal_Mode";                                  // event name Normal mode
    public const string WinLevel = "Win_Level";
    public const string LoseLevel = "Lose_Level";
    public const string ReplayLevel = "Replay";
    public const string StartLevel = "Start_Level";

    public const string Endless = "Endless_Mode";                                // event name Endless mode
    public const string Ship = "Ship";
    public const string Drone = "Drone";
    public const string WaveEndless = "End_Wave";

    public const string BossBattle = "Boss_Battle_Mode";                                // event name Boss Battle mode

    public const string Upgrade = "Upgrade";

    public const string Coin = "Coin";
    public const string Gem = "Gem";


    /// <summary>
    /// Prefixes are joined directly to a number, for example PrefixNormal plus level 12 gives
    /// "Norm12".
    /// </summary>
    public const string PrefixNormal = "Norm";               // prefix chuyen muc
    public const string PrefixLevelEndless = "Endl";
    public const string PrefixBossBattle = "Boss";
    public const string PrefixLevel = "Lvl";
    public const string PrefixShip = "S";
    public const string PrefixDrone = "D";
    public const string PrefixItem = "I";
    public const string PrefixCard = "C";
    public const string Revive = "Revive";


    //---- Event start/win/fail level--------

    // Happen when staretd Play
    public static void LogLevelPlay(ModePlay playMode, int level, int ship, int drone, int itemUse)
    {
        // Boss levels log "Boss" plus the level number. Endless logs a bare "Endl" with no level
        // number.
        switch (playMode)
        {
            case ModePlay.Boss:
                Events.LevelStart(PrefixBossBattle + level, BossBattle);
                break;
            case ModePlay.Endless:
                Events.LevelStart(PrefixLevelEndless, Endless);
                break;
            case ModePlay.Normal:
                // A normal level above the player's CurrentLevel counts as a start, and any other
                // counts as a replay. For example, CurrentLevel 5 and level 3 logs
                // LevelReplay("Norm3", "Normal_Mode").
                if(level > MonoService<GameData>.Instance.PlayerInfo.CurrentLevel )
                    Events.LevelStart(PrefixNormal + level, Normal);
                else
                    Events.LevelReplay(PrefixNormal + level, Normal);
                break;
            default:
                // Any other mode logs a fixed name with 1 as its second argument.
                Events.LevelStart("Dont_Know_Mode", 1);
                break;
        }

        // Log ship, drone use in game
        if (ship != 0 && ship != -1 && ship != -2)
            Events.UseItem(PrefixShip + ship, Events.Category.Ship);


        if (drone != 0 && drone != -1 && drone != -2)
            Events.UseItem(PrefixDrone + drone, "drone");


        // Unlike ship and drone, item 0 is logged here; only -1 and -2 are skipped.
        if (itemUse != -1 && itemUse != -2)
            Events.UseItem(PrefixItem + itemUse, Events.Category.Support);
    }

    public static void TryShip(int shipTest, int droneTest)
    {
        // A trial is always logged as a level start under the fixed name "TestDroneOrShip", even
        // when neither value passes its check.
        Events.LevelStart("TestDroneOrShip", "TestDroneOrShip");

        if (shipTest != -1 && shipTest != -2)
            Events.TryItem(PrefixShip + shipTest, Events.Category.Ship);

        if (droneTest != -1 && droneTest != -2)
            Events.TryItem(PrefixDrone + droneTest, "drone");
    }


    // Happen when finished last wave
    public static void FinishLevel(ModePlay mode, int level, bool isWin = true) {
        // Any mode other than Normal and Endless falls through to the boss battle name and prefix.
        string modeName = (mode == ModePlay.Normal) ? Normal : (mode == ModePlay.Endless) ? Endless : BossBattle;
        string mPrefix = (mode == ModePlay.Normal) ? PrefixNormal : (mode == ModePlay.Endless) ? PrefixLevelEndless : PrefixBossBattle;

        // Endless always logs game over, even when isWin is true. For example, FinishLevel(Normal,
        // 4, false) logs LevelGameOver("Norm4", "Normal_Mode").
        if (mode == ModePlay.Endless || !isWin)
            Events.LevelGameOver(mPrefix + level, modeName);
        else
            Events.LevelComplete(mPrefix + level, modeName);

    }


    //---------Economy Event------

    public static void GetCoin(ModePlay mode, int level, float number) {
        string modePrefix = (mode == ModePlay.Normal) ? PrefixNormal : (mode == ModePlay.Endless) ? PrefixLevelEndless : PrefixBossBattle;
        // Currency positions put an underscore between prefix and level, for example "Endl_7",
        // while level events have none.
        GetCoin(modePrefix + "_" + level, number);
    }

    public static void GetCoin(string positionGet, float number) {
        Events.CurrencyFlow(positionGet, number, Events.Currency.Coin);
    }


    public static void GetGem(ModePlay mode, int level, float number) {
        string modePrefix = (mode == ModePlay.Normal) ? PrefixNormal : (mode == ModePlay.Endless) ? PrefixLevelEndless : PrefixBossBattle;
        // This mirrors the coin overload but sends the amount as Gem currency.
        Events.CurrencyFlow(modePrefix + "_" + level, number, Events.Currency.Gem);
    }


    //--------Buy, Upgrade Ship--------

    public static void BuyAircraft(int indexAircraft, EquipmentType type, int toLevel) {
        // The index is 0-based and written 1-based, e.g. index 2 upgraded to level 3 gives
        // "S3_Lvl3" for a ship.
        string aircraftPre = (type == EquipmentType.Ship) ? PrefixShip : PrefixDrone;
        Events.BuyItem(aircraftPre + (indexAircraft + 1) + "_Lvl" + toLevel, Events.Category.Ship);
    }

}
