/*
 * Checks the player's currencies, rewards, purchases, fuel refills and saved state on a freshly
 * built scene. Data are changed through PlayerInfo, the aircraft data and the inventory. They are
 * then read back directly, after a rebuild that reloads the save, or after EngineLoop has run the
 * countdowns that pay fuel and free gold.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Sydelio.Common;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class PlayerDataTests
{
    private static GameData Data => MonoService<GameData>.Instance;
    private static PlayerInfo Player => Data.PlayerInfo;

    public PlayerDataTests()
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "spaceshooter-tests", Guid.NewGuid().ToString());
        Host.Scene.Build();
    }

    [Fact]
    public void CurrenciesAreAddedAndSpentOnlyWhenThereIsEnough()
    {
        var golds = new List<int>();
        var gems = new List<int>();
        // The handlers collect each new total that a change reports; they are removed in finally
        // so later tests do not add to these lists.
        GameEvent.OnGoldChanged += golds.Add;
        GameEvent.OnGemChanged += gems.Add;
        try
        {
            Player.AddGold(100);
            // A spend larger than the balance returns false and changes nothing, so it raises no
            // event.
            Assert.False(Player.UseGold(101));
            Assert.True(Player.UseGold(40));
            Player.AddGem(10);
            Assert.False(Player.UseGem(11));
            Assert.True(Player.UseGem(10));
        }
        finally
        {
            GameEvent.OnGoldChanged -= golds.Add;
            GameEvent.OnGemChanged -= gems.Add;
        }
        Assert.Equal(new[] { 100, 60 }, golds);
        Assert.Equal(new[] { 10, 0 }, gems);
        Assert.Equal((60, 0), (Player.Gold, Player.Gem));
    }

    [Fact]
    public void EachRewardKindIsPaid()
    {
        foreach (AllRewardType type in Enum.GetValues(typeof(AllRewardType)))
        {
            // Every AllRewardType value is paid once, with the same arguments 2 and 3.
            Player.GetAllRewardType(type, 2, 3);
        }

        // Fuel ends at MaximumFuel + 3, so a fuel reward adds past the maximum.
        Assert.Equal((3, 3, PlayerInfo.MaximumFuel + 3), (Player.Gold, Player.Gem, Player.Fuel));
        foreach (var item in new[] { TypeReward.Item3, TypeReward.Item5, TypeReward.Item10, TypeReward.Bomb })
        {
            Assert.Equal(3, Data.Inventory.Items.Find(i => i.Type == item).Number);
        }
        // Level 0 marks an owned ship or drone; -1, as the pack test shows, marks one not bought.
        Assert.Equal(0, Data.CurrentAircraftData.Ships[2].Level);
        Assert.Equal(0, Data.CurrentAircraftData.Drones[2].Level);
    }

    [Fact]
    public void APaidShipPackGivesItsShipAndDroneAndAnUnpaidOneNothing()
    {
        var popup = UIManager.Instance.PackPopup;
        var buy = popup.transform.Find("_botPanel/_btnBuy").GetComponent<ButtonAnimation>();

        popup.ShowPack(PackType.Runner);
        buy.OnPointerClick(new PointerEventData(null));
        // Without an approved purchase, the buy click leaves ship 3 at -1.
        Assert.Equal(-1, Data.CurrentAircraftData.Ships[3].Level);

        // After StoreStandIn.ApproveNextPurchase, the same click pays the pack: ship 3 becomes
        // owned and equipped, drone 3 becomes owned, and runnerpack is recorded.
        StoreStandIn.ApproveNextPurchase();
        buy.OnPointerClick(new PointerEventData(null));
        Assert.Equal(0, Data.CurrentAircraftData.Ships[3].Level);
        Assert.Equal(3, Player.IndexShip);
        Assert.Equal(0, Data.CurrentAircraftData.Drones[3].Level);
        Assert.Contains("runnerpack", Player.BoughtIapPacks);
    }

    [Fact]
    public void ASavedPlayerShortOfFuelGetsOneBackEachTimeTheFuelCountdownCompletes()
    {
        // The fuel countdown starts with the game; two seconds of it are left.
        Player.Fuel = PlayerInfo.MaximumFuel - 2;
        Player.SaveData();
        Host.Scene.Build();
        var countDown = MonoService<CountDownController>.Instance.CountDownFuel;
        // Cutting TimeCount to 2 s makes the countdown complete within the 2.5 s run.
        countDown.TimeCount = TimeSpan.FromSeconds(2);

        EngineLoop.Run(2.5f);
        Assert.Equal(PlayerInfo.MaximumFuel - 1, Player.Fuel);
        Assert.False(countDown.Done);
        // Still short of the maximum, the countdown starts over from 300 s; the range allows for
        // the ticks since then.
        Assert.InRange(countDown.TimeCount.TotalSeconds, 298, 300);
    }

    [Fact]
    public void TheSavedPlayerSurvivesARestart()
    {
        Player.AddGold(70);
        Data.CurrentAircraftData.BuyDrone(1);
        Data.Inventory.AddTreasure(TreasureType.Good, 2);
        // Only the inventory is saved with an explicit call here; the gold and the drone still
        // come back after the rebuild.
        Data.SaveInventory();

        Host.Scene.Build();

        Assert.Equal(70, Player.Gold);
        Assert.Equal(0, Data.CurrentAircraftData.Drones[1].Level);
        // A new save already owns ship 0 at level 0.
        Assert.Equal(0, Data.CurrentAircraftData.Ships[0].Level);
        Assert.Equal(2, Data.Inventory.Treasures.Find(t => t.Type == TreasureType.Good).Number);
    }

    [Fact]
    public void TheSettingsButtonsBackUpAndRestoreTheCloudSaveAndTheSliderSetsTheSensitivity()
    {
        UIManager.Instance.SettingPopup.ShowPage();
        Player.AddGold(30);
        Data.CurrentAircraftData.BuyShip(1);
        // The backup holds 30 gold and ship 1; Restore must undo the changes made after it.
        MenuTests.Click("UIManager/SettingPopup/Backup");
        EngineLoop.Run(0.5f);
        // IsLockClick must be false again after each cloud call.
        Assert.False(UIManager.IsLockClick);

        Player.UseGold(30);
        Data.CurrentAircraftData.BuyShip(4);
        MenuTests.Click("UIManager/SettingPopup/Restore");
        EngineLoop.Run(0.5f);

        Assert.Equal(30, Player.Gold);
        Assert.Equal(0, Data.CurrentAircraftData.Ships[1].Level);
        Assert.Equal(-1, Data.CurrentAircraftData.Ships[4].Level);
        Assert.False(UIManager.IsLockClick);

        // Offline, the backup fails and its loading overlay goes away all the same.
        Application.internetReachability = NetworkReachability.NotReachable;
        MenuTests.Click("UIManager/SettingPopup/Backup");
        // Reachability is restored right away so that the later steps run online.
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Assert.False(UIManager.IsLockClick);

        // The slider spans sensitivities 1 to 2 over its width of 100.
        GameObject.Find("UIManager/SettingPopup/Sensitive").GetComponent<Slider>().OnDrag(new PointerEventData(null) { delta = new Vector2(50, 0) });
        Assert.Equal(1.5f, GameConfig.Sensitive);
    }

    [Fact]
    public void TheMapsVideoButtonPaysTheFreeGoldUntilItsCountdownGivesTheWatchBack()
    {
        var counter = MonoService<CountDownController>.Instance.CountDownFreeGold;
        UIManager.Instance.SelectLevelPage.ShowPage();
        EngineLoop.Run(0.5f);

        MenuTests.Click("UIManager/SelectLevelPage/ButtonVideo");
        EngineLoop.Run(0.5f);
        // One video pays 50 gold and hides the button until the free-gold countdown allows another
        // watch.
        Assert.Equal(50, Player.Gold);
        Assert.False(counter.CanWatch);
        Assert.Null(GameObject.Find("UIManager/SelectLevelPage/ButtonVideo"));

        EngineLoop.Run(61f);
        Assert.True(counter.CanWatch);
        MenuTests.Click("UIManager/SelectLevelPage/ButtonVideo");
        EngineLoop.Run(0.5f);
        Assert.Equal(100, Player.Gold);
    }

    [Fact]
    public void FuelComesBackForTheTimeTheGameWasClosed()
    {
        // A saved player with two fuel: the fuel countdown starts with the game.
        Player.Fuel = 2;
        Player.SaveData();
        Host.Scene.Build();
        // Quitting and running one frame leaves the fuel countdown's time stored under
        // CountDownFuell, which the test then moves back.
        Application.Quit();
        EngineLoop.Frame(1f / 60f);
        // The game stays closed for eleven minutes.
        var closed = DateTime.Parse(PlayerPrefs.GetString("CountDownFuell"));
        PlayerPrefs.SetString("CountDownFuell", closed.AddMinutes(-11).ToString());

        Host.Scene.Build();

        // Eleven minutes are 660 s: two 300 s fuel periods with time to spare. 2 + 2 = 4 is still
        // short of the maximum, so the countdown keeps running.
        Assert.Equal(4, Player.Fuel);
        Assert.False(MonoService<CountDownController>.Instance.CountDownFuel.Done);
    }
}
