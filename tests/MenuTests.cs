/*
 * Drives the menus with button clicks and key presses on a freshly built scene. Results are read
 * from which pages are active, which objects GameObject.Find can reach, and the text and
 * saturation the views show. Saved data take effect only after Host.Scene.Build rebuilds the
 * scene, so several tests save, rebuild and then fetch their views again.
 */
using System;
using System.IO;
using Sydelio.Common;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    private static PlayerInfo Player => MonoService<GameData>.Instance.PlayerInfo;

    public MenuTests()
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "spaceshooter-tests", Guid.NewGuid().ToString());
        Host.Scene.Build();
    }

    /// <summary>Clicks the active button at a path, as the host's click line does.</summary>
    internal static void Click(string path)
    {
        // GameObject.Find only reaches active objects, so clicking a hidden button fails here with
        // a null reference. The 0.3 s run lets page changes finish before the next step.
        GameObject.Find(path).GetComponent<Button>().OnPointerClick(new PointerEventData(null));
        EngineLoop.Run(0.3f);
    }

    [Fact]
    public void TheHomeButtonsOpenTheCoinShopAndTheTreasureAndTheExitPromptHoldsItsButtons()
    {
        Click("UIManager/HomePage/ButtonShop");
        Assert.Equal(new[] { "HomePage", "CoinShopPage" }, Host.Scene.ActivePages());
        Click("UIManager/CoinShopPage/_btnBack");
        Click("UIManager/HomePage/ButtonTreasure");
        Assert.Equal(new[] { "HomePage", "TreasurePage" }, Host.Scene.ActivePages());
        Click("UIManager/TreasurePage/_btnBack");

        // Escape opens the exit prompt on the home page; its don't-exit button must then close it
        // again.
        Input.PressKey(KeyCode.Escape);
        EngineLoop.Run(0.1f);
        Click("UIManager/HomePage/ExitPanel/_btaDontExitGame");
        Assert.False(UIManager.Instance.HomePage.ExitPanel.activeSelf);
    }

    [Fact]
    public void ASaleShowsThePackStripWhoseButtonShowsTheUnboughtPacksAndOpensTheirPopup()
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        // The config is written before the rebuild, so the new scene starts with this sale set.
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "remote-config.json"), "{\"SaleTitle\": \"0\"}");
        Host.Scene.Build();
        EngineLoop.Run(0.2f);
        // Until the strip's button is pressed, no pack button is reachable.
        Assert.Null(GameObject.Find("UIManager/HomePage/_packController/Runner"));

        Click("UIManager/HomePage/_packController/_btnShowPack");
        // A big sale offers the Champion and Runner packs.
        Assert.NotNull(GameObject.Find("UIManager/HomePage/_btaBlackPanel/_packController/ChampionPack"));
        // A pack that this sale does not offer gets no button.
        Assert.Null(GameObject.Find("UIManager/HomePage/_btaBlackPanel/_packController/DarkPack"));
        Click("UIManager/HomePage/_btaBlackPanel/_packController/Runner");

        Assert.Equal(new[] { "HomePage", "PackPopup" }, Host.Scene.ActivePages());
        Assert.Equal("Runner", GameObject.Find("UIManager/PackPopup/_topPanel/_txtPackName").GetComponent<Text>().text);
    }

    [Fact]
    public void TheCentrePanelShowsWithAndWithoutADroneAndItsUpgradeHintsFollowTheCurrencies()
    {
        var panel = UIManager.Instance.HomePage.MainPanel;
        Assert.True(panel.gameObject.activeInHierarchy);
        Assert.False(panel.DroneIcons.gameObject.activeInHierarchy);
        Assert.Equal(0, panel.ShipUpgradeIcon._Saturation);
        // With 499 gold the ship upgrade hint stays at saturation 0; the one more gold that
        // reaches 500 turns it to -1.
        Player.AddGold(499);
        Assert.Equal(0, panel.ShipUpgradeIcon._Saturation);
        Player.AddGold(1);
        Assert.Equal(-1, panel.ShipUpgradeIcon._Saturation);

        // A saved player with drone 2 equipped.
        MonoService<GameData>.Instance.CurrentAircraftData.BuyDrone(1);
        Player.IndexDrone = 1;
        Player.SaveData();
        // The rebuild loads the saved drone, which is what makes the drone icons show.
        Host.Scene.Build();
        panel = UIManager.Instance.HomePage.MainPanel;
        Assert.True(panel.DroneIcons.gameObject.activeInHierarchy);
        // With all the gold spent, the drone hint is off; four gems are then enough to turn it on.
        Player.UseGold(500);
        Assert.Equal(0, panel.DroneUpgradeIcon._Saturation);
        Player.AddGem(4);
        Assert.Equal(-1, panel.DroneUpgradeIcon._Saturation);
    }

    [Fact]
    public void TheTopBarFollowsTheGoldGemsAndFuel()
    {
        // A saved player one fuel short: the fuel countdown runs.
        Player.Fuel = 4;
        Player.SaveData();
        Host.Scene.Build();
        Player.AddGold(120);
        Player.AddGem(7);
        EngineLoop.Run(1.1f);

        string Shown(string path) => GameObject.Find("UIManager/TopBarController/" + path)?.GetComponent<Text>().text;
        Assert.Equal("120", Shown("Coin/TextShow"));
        Assert.Equal("7", Shown("Gem/TextShow"));
        Assert.Equal("4/5", Shown("Fuel/TextShow"));
        // Five minutes, less the tick on start and the one after a second, give 4:58 after 1.1 s.
        Assert.Equal("4:58", Shown("Fuel/CountDown/TimeShow"));
        Player.AddFuel(1);
        Assert.Equal("5/5", Shown("Fuel/TextShow"));
        // Full fuel hides the countdown, so Find gives null and Shown passes that null on.
        Assert.Null(Shown("Fuel/CountDown/TimeShow"));
    }

    [Fact]
    public void ALowFundsNoticeShowsOnlyItsOwnPartsAndEachBossPrizePaysOnlyItself()
    {
        var announce = UIManager.Instance.Announce;
        announce.StartAnnounce("Ship 2", "You have had unlock new ship");
        Click("UIManager/Announce/RewardAnnounce/_rewardGroup/_btnClose");
        announce.StartAnnounce("Not enough gold", TypeReward.Coin);
        // The low-funds notice leaves the reward group's text unreachable and shows only the
        // not-enough group.
        Assert.Null(GameObject.Find("UIManager/Announce/RewardAnnounce/_rewardGroup/_txtMain"));
        Assert.NotNull(GameObject.Find("UIManager/Announce/RewardAnnounce/_notEnoughGroup/_txtNotEnough"));
        Click("UIManager/Announce/RewardAnnounce/_notEnoughGroup/_btnCancel");

        foreach (var (kind, count) in new[] { (BossBattleController.KindOfGift.BadBox, 2), (BossBattleController.KindOfGift.GoodBox, 1) })
        {
            // ShowRewardBossBattlePopUp takes its prize from this saved JSON, so each pass writes
            // its own kind and count before showing the popup.
            PlayerPrefs.SetString("IsWonMode", JsonUtility.ToJson(new GiftWonModeInfo(true, (int)kind, count)));
            announce.ShowRewardBossBattlePopUp();
            Click("UIManager/Announce/_getRewardBossBattlePopUp/_btnClaim");
        }

        var treasures = MonoService<GameData>.Instance.Inventory.Treasures;
        // Bad holds only the two from the first pass and Good only the one from the second; a
        // claim that paid both would break these counts.
        Assert.Equal(2, treasures.Find(t => t.Type == TreasureType.Bad).Number);
        Assert.Equal(1, treasures.Find(t => t.Type == TreasureType.Good).Number);
        Assert.Equal(new[] { "HomePage" }, Host.Scene.ActivePages());
    }
}
