/*
 * Holds string constants used as event and parameter names, grouped into purchases and ads, game
 * finish, reward videos, items, and level play in normal and endless modes.
 */
using UnityEngine;

/// <summary>
/// Only const members, which are read through the type name, so no instance of this component is
/// needed to use them.
/// </summary>
public class APIDefine : MonoBehaviour
{
    #region Iap, Ads
    public const string Iap = "In_App_Purchase";
    public const string BuySuccess = "Buy_Success";
    public const string VideoWatch = "Watch_Video";
    #endregion

    #region FinishGame
    public const string FinishGame = "Finish_Game";
    #endregion

    #region Video
    public const string VideoGem = "Watch_Gem";
    public const string VideoFuel = "Watch_Fuel";
    public const string VideoCoin = "Watch_Coin";
    public const string VideoCoinDouble = "Watch_Coin_Double";
    public const string VideoCoinInSelect = "Watch_Coin_Select";
    public const string VideoCoinDoubleEndless = "Watch_Coin_Double_Endless";
    #endregion

    #region Item, Equip
    public const string ItemUse = "ItemUse";
    public const string ItemBuy = "ItemBuy";
    #endregion

    #region Level

    /// <summary>
    /// Normal and endless play have separate level keys, Level and LevelEndless, while ship, drone,
    /// upgrade and currency keys sit beside them.
    /// </summary>
    public const string Level = "Level_Normal";
    public const string WinLevel = "Win_Level";
    public const string LoseLevel = "Lose_Level";
    public const string ReplayLevel = "Replay";
    public const string StartLevel = "Start_Level";

    public const string LevelEndless = "Level_Endless";

    public const string Ship = "Ship";
    public const string Drone = "Drone";
    public const string WaveEndless = "End_Wave";
    public const string Upgrade = "Upgrade";
    public const string Coin = "Coin";
    public const string Gem = "Gem";

    public const string Revive = "Revive";

    #endregion
}
