/*
 * Scene service that gathers the game's countdown timers so they can all be loaded together. Once
 * game data is loaded, it also links the fuel timer to fuel recovery.
 */
using DG.Tweening;
using Sydelio.Common;
using UnityEngine;

public class CountDownController : Sydelio.Common.MonoService<CountDownController>
{
    public LocalCountDown CountDownFree;
    public LocalCountDown CountDownVideo;
    public LocalCountDown CountDownFuel;
    public LocalCountDown CountDownBuyShip;
    public LocalCountDown CountDownBox;
    public LocalCountDown CountDownPacks;
    public LocalCountDown CountDownHalloween;
    public LocalCountDown CountDownResetMarket;
    public LocalCountDown CountDownResetMarketByAds;
    public LocalCountDownForCurrency CountDownFreeGold;
    public LocalCountDownForCurrency CountDownFreeGem;
    public LocalCountDownForCurrency CountDownFreeFuel;

    private void Start()
    {
        // Unity's bool conversion makes this false when no GameData service exists, so nothing is
        // loaded or subscribed in that case.
        if (MonoService<GameData>.Instance)
        {
            // Data loads before the handler is attached, so FuelRecovery is bound to the
            // PlayerInfo that exists after loading. A PlayerInfo that replaces it later is not the
            // one called.
            MonoService<GameData>.Instance.CurrentLoad();
            CountDownFuel.OnComplete += MonoService<GameData>.Instance.PlayerInfo.FuelRecovery;
        }
    }

    public void LoadData()
    {
        // Each timer is checked before loading, so any field left unassigned in the Inspector is
        // skipped.
        if (CountDownVideo)
        {
            CountDownVideo.LoadData();
        }
        if (CountDownFree)
        {
            CountDownFree.LoadData();
        }
        if (CountDownFuel)
        {
            CountDownFuel.LoadData();
        }
        if (CountDownBuyShip)
        {
            CountDownBuyShip.LoadData();
        }
        if (CountDownFreeGold)
        {
            CountDownFreeGold.LoadData();
        }
        if (CountDownFreeGem)
        {
            CountDownFreeGem.LoadData();
        }
        if (CountDownFreeFuel)
        {
            CountDownFreeFuel.LoadData();
        }
        if (CountDownBox)
        {
            CountDownBox.LoadData();
        }
        if (CountDownPacks)
        {
            CountDownPacks.LoadData();
        }
        if (CountDownHalloween)
        {
            CountDownHalloween.LoadData();
        }
        if (CountDownResetMarket)
        {
            CountDownResetMarket.LoadData();
        }
        if (CountDownResetMarketByAds)
        {
            CountDownResetMarketByAds.LoadData();
        }
    }

    /// <summary>
    /// Left empty; setup happens in Start instead.
    /// </summary>
    public override void OnAwake()
    {
    }
}
