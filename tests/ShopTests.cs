/*
 * Drives the shop screens through the menus and checks the prices, rewards and refusals they give.
 * Each instance points persistent data at a new temporary folder and builds a new scene. Press
 * clicks a button and runs 0.3 s of engine time so the click's effects settle before an assert.
 * Announced reports whether the Announce page opened and, if it did, closes it so the next press
 * is not blocked. Money purchases only pay after StoreStandIn.ApproveNextPurchase; an unapproved
 * press leaves the balances as they were.
 */
using System;
using System.IO;
using System.Linq;
using Sydelio.Common;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
    private static GameData Data => MonoService<GameData>.Instance;
    private static PlayerInfo Player => Data.PlayerInfo;

    public ShopTests()
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "spaceshooter-tests", Guid.NewGuid().ToString());
        Host.Scene.Build();
    }

    private static void Press(Button button)
    {
        // A pointer event built without an EventSystem is enough to raise the button's click.
        button.OnPointerClick(new PointerEventData(null));
        EngineLoop.Run(0.3f);
    }

    private static bool Announced()
    {
        var shown = Host.Scene.ActivePages().Contains("Announce");
        if (shown) MenuTests.Click("UIManager/Announce/RewardAnnounce/_notEnoughGroup/_btnCancel");
        return shown;
    }

    [Fact]
    public void TheCoinShopListsItsPacksAndSellsThemForGemsOrForApprovedPaymentsWithTheRankBonus()
    {
        MenuTests.Click("UIManager/HomePage/ButtonShop");
        var shop = UIManager.Instance.CoinShopPage;
        ShopCoinItem[] Items(ShopGroupBase group) => group.GetComponentsInChildren<ShopCoinItem>(true);
        Assert.Equal(new[] { "1,000", "5,500", "12,000", "32,000", "70,000" }, Items(shop.CoinShopGroup).Select(i => i.TextContent.text));
        MenuTests.Click("UIManager/CoinShopPage/_btnGem");
        Assert.Equal(5, Items(shop.GemShopGroup).Count(i => i.gameObject.activeInHierarchy));
        MenuTests.Click("UIManager/CoinShopPage/_btnFuel");
        Assert.Equal(new[] { "1", "3", "5" }, Items(shop.FuelShopGroup).Where(i => i.gameObject.activeInHierarchy).Select(i => i.TextContent.text));
        MenuTests.Click("UIManager/CoinShopPage/_btnCoin");

        // 1,000 coins for 10 gems, doubled the first time.
        var coins = Items(shop.CoinShopGroup);
        // 9 gems is one short of the price, so the press opens the Announce page and changes
        // nothing.
        Player.AddGem(9);
        Press(coins[0].btnBuy);
        Assert.True(Announced());
        Assert.Equal((0, 9), (Player.Gold, Player.Gem));
        Player.AddGem(1);
        Press(coins[0].btnBuy);
        // 10 gems buy the 1,000 coins, paid twice as the first purchase.
        Assert.Equal((2000, 0), (Player.Gold, Player.Gem));

        // 12,000 coins for dollars at the Gold rank (10 % more), doubled the first time.
        Player.AddLP(500);
        // Without approval the payment does not go through and the gold stays at 2,000.
        Press(coins[2].btnBuy);
        Assert.Equal(2000, Player.Gold);
        StoreStandIn.ApproveNextPurchase();
        Press(coins[2].btnBuy);
        // 12,000 plus 10 % is 13,200, doubled to 26,400, on top of the earlier 2,000.
        Assert.Equal(2000 + 2 * 13200, Player.Gold);
        // With no new approval the side button pays nothing.
        Press(coins[2].btnSideBuy);
        Assert.Equal(2000 + 2 * 13200, Player.Gold);
    }

    [Fact]
    public void ADailyChallengeWonPaysItsTicketsOnceAndTheTicketShopSellsForThem()
    {
        MenuTests.Click("UIManager/HomePage/_btaStartGame");
        MenuTests.Click("UIManager/SelectLevelPage/_btaDailyChallenge");
        Assert.Equal(new[] { "DailyChallengePage" }, Host.Scene.ActivePages());
        Assert.Equal(new[] { 1, 2 }, Data.DailyChallengeSaver.DailyInfor.Select(i => i.Lvl));
        // The second challenge's level is not open yet.
        MenuTests.Click("UIManager/DailyChallengePage/Challenge2/_playSet/_btnPlay");
        Assert.Equal(new[] { "DailyChallengePage" }, Host.Scene.ActivePages());

        // Winning the same challenge twice must leave the tickets at 2, so its reward is paid only
        // once.
        for (int i = 0; i < 2; i++)
        {
            MenuTests.Click("UIManager/DailyChallengePage/Challenge1/_playSet/_btnPlay");
            Assert.Contains("GamePage", Host.Scene.ActivePages());
            // 12 seconds lets level 1 finish and the game return to the challenge page.
            EngineLoop.Run(12f);
            Assert.Equal(new[] { "DailyChallengePage" }, Host.Scene.ActivePages());
            Assert.Equal(2, Data.Inventory.DailyChallengeExTicket);
        }
        Assert.True(Data.DailyChallengeSaver.DailyInfor[0].IsDone);
        Assert.False(Data.DailyChallengeSaver.DailyInfor[1].IsDone);

        // 20 gems for 2 tickets, then 2,000 coins for 1 ticket is refused.
        MenuTests.Click("UIManager/DailyChallengePage/_btnOpenShop");
        var items = UIManager.Instance.DailyChallengePage.Shop.GetComponentsInChildren<DailyChallengeShopItem>();
        Button Buy(int i) => items[i].transform.Find("_btnBuy").GetComponent<Button>();
        Press(Buy(1));
        Press(Buy(0));
        // The 2 won tickets are spent on the gems, and the coins item is then refused, so gold
        // stays 0.
        Assert.Equal((0, 20, 0), (Player.Gold, Player.Gem, Data.Inventory.DailyChallengeExTicket));

        // A ship flies its icon to the back button.
        Data.Inventory.DailyChallengeExTicket = 10;
        Press(Buy(4));
        Assert.Equal(0, Data.CurrentAircraftData.Ships[4].Level);
        Assert.NotNull(GameObject.Find("UIManager/DailyChallengePage/Shop/_earnedIcon"));
        EngineLoop.Run(2f);
        Assert.Null(GameObject.Find("UIManager/DailyChallengePage/Shop/_earnedIcon"));
    }

    [Fact]
    public void TheBlackMarketListsItsSlotsSellsForCoinsAndGemsAndResetsByItsTimerAndByVideo()
    {
        // The shop is clicked while the storage page still slides in over home: home is hidden all the same.
        MenuTests.Click("UIManager/BottomControler/_bottomOverlayViewer/Storage");
        MenuTests.Click("UIManager/BottomControler/_bottomOverlayViewer/Shop");
        EngineLoop.Run(1f);
        Assert.Equal(new[] { "BlackMarketPage" }, Host.Scene.ActivePages());
        var slots = UIManager.Instance.BlackMarketPage.GetComponentsInChildren<BlackMarketSlotUI>();
        Assert.Equal(3, slots.Length);
        var market = Data.BlackMarketSlotData;
        Button Buy(int i) => slots[i].transform.Find("_btnBuy").GetComponent<Button>();
        // Looks up the item a slot now sells, by the id the saved market data holds for that slot.
        BlackMarketSlotInfor Stock(int i) => Data.BlackMarketData.Slot[i].SlotInfor[market.GetSlotInforId(i)];

        // Slot 2 opens for 1,000 coins and sells for coins; slot 3 opens for 20 gems and sells for gems.
        Press(Buy(1));
        Assert.True(Announced());
        Player.AddGold(1000);
        Press(Buy(1));
        // Adding exactly the item's price and buying leaves gold at 0.
        Player.AddGold(Stock(1).CurrencyNum);
        Press(Buy(1));
        Assert.Equal(0, Player.Gold);
        var gems = Player.Gem;
        Player.AddGem(20);
        Press(Buy(2));
        // The first press opens slot 3 for the 20 gems; the second finds no gems and is refused.
        Press(Buy(2));
        Assert.True(Announced());
        Player.AddGem(Stock(2).CurrencyNum);
        Press(Buy(2));
        // The gems return to their starting count once the item's price has been added and spent.
        Assert.Equal(gems, Player.Gem);
        Assert.True(market.GetSold(1) && market.GetSold(2));

        var timers = MonoService<CountDownController>.Instance;
        // Cutting the reset timer to 1 s lets 2 s of play run it down and clear both sold marks.
        timers.CountDownResetMarket.TimeCount = TimeSpan.FromSeconds(1);
        EngineLoop.Run(2f);
        Assert.False(market.GetSold(1) || market.GetSold(2));

        var watch = GameObject.Find("UIManager/BlackMarketPage/ResetPanel/_btnWatch").GetComponent<Button>();
        for (int i = 0; i < 2; i++)
        {
            market.Sold(1);
            // A video reset clears the sold mark and disables the button until the video cooldown
            // runs out.
            Press(watch);
            Assert.False(market.GetSold(1));
            Assert.False(watch.interactable);
            timers.CountDownResetMarketByAds.TimeCount = TimeSpan.FromSeconds(1);
            EngineLoop.Run(2f);
            Assert.True(watch.interactable);
        }
        // Two video resets count two watched ads.
        Assert.Equal(2, Player.WatchedAds);
        // The cooldown text is shown by one handler, however often the market is reset by video.
        Assert.Single(timers.CountDownResetMarketByAds.OnTick.GetInvocationList());
    }

    [Fact]
    public void EachOfferOpenerShowsItsScreenAndAPaidSpecialPackPaysAndClosesItsButton()
    {
        MenuTests.Click("UIManager/HomePage/ButtonLP");
        Assert.Equal(new[] { "HomePage", "LPPage" }, Host.Scene.ActivePages());
        MenuTests.Click("UIManager/LPPage/_btnBack");

        var special = UIManager.Instance.SpecialPage;
        // Each home-page opener must show only its own tab out of the four contents.
        foreach (var (opener, tab) in new[] { ("ButtonPackage", 0), ("ButtonFirstBuy", 2), ("USButton", 3) })
        {
            MenuTests.Click("UIManager/HomePage/" + opener);
            Assert.Equal(new[] { "HomePage", "SpecialPage" }, Host.Scene.ActivePages());
            Assert.Equal(new[] { tab }, Enumerable.Range(0, 4).Where(i => special.ItemContents[i].activeSelf));
            MenuTests.Click("UIManager/SpecialPage/_btnBack");
            Assert.Equal(new[] { "HomePage" }, Host.Scene.ActivePages());
        }

        MenuTests.Click("UIManager/HomePage/ButtonPackage");
        // The second special pack; its first press is unapproved and pays nothing.
        var pilot = special.GetComponentsInChildren<SpecialItemUI>()[1];
        var buy = pilot.transform.Find("_buy").GetComponent<Button>();
        Press(buy);
        Assert.Equal(0, Player.Gold);
        StoreStandIn.ApproveNextPurchase();
        Press(buy);
        // One approved purchase pays 50,000 gold, 300 gems and 15 fuel.
        Assert.Equal((50000, 300, 15), (Player.Gold, Player.Gem, Player.Fuel));
        Assert.Equal(0, Data.CurrentAircraftData.Ships[2].Level);
        // After paying, the pack's buy button is disabled.
        Assert.False(buy.interactable);

        // A pack with no sale shows no sale badge, offline and online.
        var starter = special.GetComponentsInChildren<SpecialItemUI>()[0];
        foreach (var reach in new[] { NetworkReachability.NotReachable, NetworkReachability.ReachableViaLocalAreaNetwork })
        {
            // Assigning Package refreshes the badge, so it is checked again under each
            // reachability.
            Application.internetReachability = reach;
            starter.Package = new SpecialPackage { Content = "No Sale", Iap = "specialpack1", Price = 2.99f, Sale = "" };
            Assert.False(starter.transform.Find("_sale").gameObject.activeSelf);
        }
    }
}
