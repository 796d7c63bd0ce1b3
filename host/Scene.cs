using System;
using Sydelio.Common;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// The root objects of the game's one scene, as the scene holds them, in the order their Awake needs.
    /// </summary>
    public static class Scene
    {
        private static readonly Type[] Roots =
        {
            typeof(DataConfig),
            typeof(GameData),
            typeof(CountDownController),
            typeof(UnityIap),
            typeof(ConfigByFireBase),
            typeof(ServerController),
            typeof(SoundController),
            typeof(TutorialController),
            typeof(GameConfig),
            typeof(PathManager),
            typeof(Sydelio.HalloweenModeController),
            typeof(GameController),
            typeof(BackButtonController),
            typeof(BulletPool),
            typeof(DroneBulletPool),
            typeof(EnemyBulletPool),
            typeof(EnemyPool),
            typeof(EffectPool),
            typeof(ImageEfxPool),
            typeof(ScoreJumpPool),
            typeof(ItemPool),
        };

        private static readonly Type[] Ships =
        {
            typeof(Player1Attack),
            typeof(Player2Attack),
            typeof(Player3Attack),
            typeof(Player4Attack),
            typeof(Player5Attack),
            typeof(Player6Attack),
            typeof(Player8Attack),
        };

        /// <summary>Starts the program anew: clears the engine, then builds the scene and runs its first frame.</summary>
        public static void Build()
        {
            EngineLoop.Reset();
            UIManagerStatic.PageStack.Clear();
            UIManager.IsLockClick = false;
            var camera = new GameObject("Main Camera", typeof(Camera));
            camera.tag = "MainCamera";
            camera.transform.position = new Vector3(0, 0, -10);
            var roots = Roots.Select(type =>
            {
                var root = new GameObject(type.Name);
                root.SetActive(false);
                root.AddComponent(type);
                return root;
            }).ToList();
            T Root<T>() where T : Component => roots.Select(r => r.GetComponentInChildren<T>(true)).First(c => c);

            // What the scene's objects hold before they wake: the score label prefab, the timers
            // (fuel comes back every five minutes, also while the game is closed; the market
            // resets every six hours, or by a video once in half an hour; free gold, gems and fuel
            // by one video each, given back after a minute or ten), blank card frames for one to
            // five stars.
            Root<ScoreJumpPool>().scoreSpawnPrefab.AddComponent<ScoreController>();
            var timers = Root<CountDownController>();
            timers.CountDownFuel.MaxTime = 300;
            timers.CountDownFuel.IsContinue = true;
            timers.CountDownResetMarket.MaxTime = 6 * 3600;
            timers.CountDownResetMarketByAds.MaxTime = 1800;
            FreeByVideo(timers.CountDownFreeGold, 60, 50);
            FreeByVideo(timers.CountDownFreeGem, 600, 5);
            FreeByVideo(timers.CountDownFreeFuel, 600, 1);
            var config = Root<DataConfig>();
            config.BoundCards = config.BoundIconCards = config.BoundRewardIconCards =
                Enumerable.Range(0, 5).Select(_ => (Sprite)Activator.CreateInstance(typeof(Sprite), true)).ToArray();

            // The player's ships, in the order of the ship list, each with its bullet prefab: a
            // player bullet flying straight, with a collider and a kinematic body.
            var player = Root<PlayerController>();
            foreach (var ship in Ships)
            {
                var attack = (PlayerAttack)AddChild(player.gameObject, ship.Name).AddComponent(ship);
                attack.BulletPrefab.SetActive(false);
                attack.BulletPrefab.AddComponent<PlayerBullet>();
                attack.BulletPrefab.AddComponent<BulletMoveDirect>();
                attack.BulletPrefab.AddComponent<BoxCollider2D>();
                attack.BulletPrefab.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            }
            player.GetComponentInChildren<Player5Attack>(true).IsLaser = true;

            // Blank effect prefabs: a hit and a fire effect for each ship, and an enemy explosion.
            var gameConfig = Root<GameConfig>();
            gameConfig.PlayerBulletHitEffects = BlankPrefabs(gameConfig.gameObject, "HitEffect", Ships.Length);
            gameConfig.PlayerFireEffects = BlankPrefabs(gameConfig.gameObject, "FireEffect", Ships.Length);
            gameConfig.EnemyDieEffects = BlankPrefabs(gameConfig.gameObject, "DieEffect", 1);
            roots.ForEach(r => r.SetActive(true));
            BuildMenus();
            EngineLoop.Frame(1f / 60f);
        }

        /// <summary>The names of the pages that are shown, in the scene's order.</summary>
        public static string[] ActivePages()
        {
            return UnityEngine.Object.FindObjectsOfType<PageBase>().Select(p => p.name).ToArray();
        }

        /// <summary>
        /// The menu canvas. It is built inactive, so every object exists before the first Awake, and
        /// its pages and hidden parts are switched off as the scene holds them.
        /// </summary>
        private static void BuildMenus()
        {
            var root = new GameObject("UIManager");
            root.SetActive(false);
            root.AddComponent<CanvasScaler>().referenceResolution = new Vector2(1080, 1920);
            var ui = root.AddComponent<UIManager>();

            var effect = new GameObject("EffectCurrency");
            effect.transform.SetParent(root.transform, false);
            effect.AddComponent<EffectCurrency>();
            foreach (var icon in new[] { "_coinIcon", "_gemIcon", "_fuelIcon" })
                effect.transform.Find(icon).gameObject.SetActive(false);

            foreach (var page in root.GetComponentsInChildren<PageBase>(true))
                page.gameObject.SetActive(false);

            var home = ui.HomePage;
            home.NotifiDaily.SetActive(false);
            home.NotifiSpin.SetActive(false);
            home.NotifiTreasure.SetActive(false);
            home.ExitPanel.SetActive(false);
            Regroup(home.ExitPanel, "_btaExitGame", "_btaDontExitGame");
            home.VipPopup.gameObject.SetActive(false);
            home.transform.Find("_btaBlackPanel").gameObject.SetActive(false);
            AddButton(home.gameObject, "ButtonShop", home.ButtonShopClicked);
            AddButton(home.gameObject, "ButtonTreasure", home.OpenTreasure);
            Regroup(AddChild(home.MainPanel.gameObject, "Drone"), "DroneIcons", "DroneShadow");

            // The sale strip: its four packs, in PackType order, before its other children.
            var packs = home.transform.Find("_packController").gameObject;
            packs.SetActive(false);
            foreach (PackType type in Enum.GetValues(typeof(PackType)))
            {
                var pack = AddChild(packs, type.ToString());
                pack.AddComponent<ButtonAnimation>();
                SetField(pack.AddComponent<PackBtn>(), "_type", type);
                pack.transform.SetSiblingIndex((int)type);
            }
            // Blank skeleton art for each ship and drone of the data.
            var data = UnityEngine.Object.FindObjectOfType<GameData>();
            home.MainPanel.ShipSkins = home.MainPanel.ShipAniData = BlankArt(data.ShipsUpgradeData.Ships.Count);
            home.MainPanel.DroneSkins = home.MainPanel.DroneAniData = BlankArt(data.DronesUpgradeData.Drones.Count);

            // One blank decor and ship picture for each ship sale pack.
            var top = ui.PackPopup.GetComponentInChildren<PackTopPanel>(true);
            SetField(top, "_lsShip", data.PackData.ShipSalePacks.Select(p => AddChild(top.gameObject, p.PackName)).ToList());
            foreach (var _ in data.PackData.ShipSalePacks) ui.PackPopup.PackDecors.Add(new PackPopup.PackDecor());

            var setting = ui.SettingPopup.gameObject;
            AddButton(setting, "Backup", ui.SettingPopup.BackupData);
            AddButton(setting, "Restore", ui.SettingPopup.RestoreData);
            AddChild(setting, "Sensitive").AddComponent<Slider>().gameObject.AddComponent<SensitiveScript>();

            // The top bar's gold, gems and fuel, with the fuel's countdown.
            foreach (DataType type in Enum.GetValues(typeof(DataType)))
                SetField(AddChild(ui.TopBarController.gameObject, type.ToString()).AddComponent<DataShow>(), "_type", type);
            ui.TopBarController.GetComponentInChildren<DataShow>(true).CountDown.AddComponent<FuelCountDownShow>();

            var announce = ui.Announce.RewardAnnounce.transform;
            Regroup(announce.Find("_rewardGroup").gameObject, "_txtMain", "_txtDescription", "_imgMain", "_txtNumber", "_txtInfor", "_btnClose");
            Regroup(announce.Find("_notEnoughGroup").gameObject, "_txtNotEnough", "_btnGetMore", "_btnCancel");
            ui.Announce.RewardAnnounce.gameObject.SetActive(false);
            ui.Announce.transform.Find("_getRewardBossBattlePopUp").gameObject.SetActive(false);

            BuildShops(ui);
            BuildBottomBar(ui.BottomControler.GetComponentInChildren<BottomOverlayViewer>(true));
            BuildLevelMap(ui.SelectLevelPage);

            // The loading overlay covers the scene's start and is hidden once the scene is up.
            var loading = AddChild(root, "LoadingPage");
            loading.AddComponent<LoadingPage>();
            root.SetActive(true);
            loading.SetActive(false);
        }

        /// <summary>
        /// The shops and offers: the coin shop's item templates, the daily challenge panels and
        /// hidden ticket shop, the black market's reset panel, the special offer page's rows, tabs
        /// and contents, and the home page's buttons that open the offers.
        /// </summary>
        private static void BuildShops(UIManager ui)
        {
            // Each coin shop group's first child is its item template, selling the group's currency.
            var shop = ui.CoinShopPage;
            foreach (var (group, type) in new (ShopGroupBase, TypeReward)[] { (shop.CoinShopGroup, TypeReward.Coin), (shop.GemShopGroup, TypeReward.Gem), (shop.FuelShopGroup, TypeReward.Fuel) })
                SetField(group.transform.Find("ItemPrefab").gameObject.AddComponent<ShopCoinItem>(), "_type", type);

            // One panel for each of today's challenges: its icon, and its play set holding the
            // reward and the labelled play button.
            var data = UnityEngine.Object.FindObjectOfType<GameData>();
            var daily = ui.DailyChallengePage;
            for (int i = 0; i < data.DailyChallengeData.LsChallenge.Count; i++)
            {
                var panel = AddChild(daily.gameObject, "Challenge" + (i + 1)).AddComponent<DailyChallengePanel>();
                SetField(panel, "_id", i);
                SetField(panel, "_icon", AddChild(panel.gameObject, "ChallengeIcon").transform);
                Regroup(panel.transform.Find("_playSet").gameObject, "_txtRewardNum", "_btnPlay");
                AddChild(panel.transform.Find("_playSet/_btnPlay").gameObject, "Text").AddComponent<Text>();
            }
            daily.Shop.gameObject.SetActive(false);
            daily.Shop.transform.Find("_earnedPanel").gameObject.SetActive(false);
            daily.Shop.transform.Find("_earnedIcon").gameObject.SetActive(false);

            AddChild(ui.BlackMarketPage.gameObject, "ResetPanel").AddComponent<BlackMarketResetPanel>();

            // The special offer page: contents and tabs in parallel (packages, loyalty packs, first
            // buy, USA), the row templates first in their contents, and a USA item for each USA pack.
            var special = ui.SpecialPage;
            special.AllContent = AddChild(special.gameObject, "AllContent").AddComponent<RectTransform>();
            var packages = AddChild(special.gameObject, "Packages");
            var loyalty = AddChild(special.gameObject, "LoyaltyPackages");
            special.ItemSpecial.transform.SetParent(packages.transform, false);
            special.Loyalty.transform.SetParent(loyalty.transform, false);
            special.ItemContents = new[] { packages, loyalty, special.FirstBuyContent, special.transform.Find("_contentUSA").gameObject };
            foreach (var content in special.ItemContents) content.transform.SetParent(special.AllContent, false);
            special.ItemSpecial.AddComponent<SpecialItemUI>();
            special.Loyalty.AddComponent<LoyaltyPointPackage>();
            AddChild(special.FirstBuyContent, "FirstBuy").AddComponent<SpecialItemUI>();
            var usa = special.ItemContents[3].AddComponent<USASpecialPackage>();
            usa.Items = data.SpecialData.SpeciallUSA.Select((_, i) =>
            {
                var item = AddChild(usa.gameObject, "USA" + (i + 1));
                item.AddComponent<ButtonAnimation>();
                item.AddComponent<USAQuestProgress>();
                return item.AddComponent<SpecialItemUSAItem>();
            }).ToArray();
            special.ItemTabs = new[] { "TabPackages", "TabLoyalty", "TabFirstBuy", "_tabUSA" }.Select((name, i) =>
            {
                var tab = special.transform.Find(name)?.gameObject ?? AddChild(special.gameObject, name);
                tab.AddComponent<ButtonAnimation>().onClick.AddListener(() => special.ButtonChangeTab(i));
                return tab.AddComponent<Image>();
            }).ToArray();

            var home = ui.HomePage;
            AddButton(home.gameObject, "ButtonLP", home.ButtonLPClicked);
            AddButton(home.gameObject, "ButtonPackage", home.OpenPackage);
            AddButton(home.gameObject, "ButtonFirstBuy", home.OpenFirstBuy);
            home.USButton.AddComponent<ButtonAnimation>().onClick.AddListener(home.OpenUSBuy);
        }

        /// <summary>
        /// The five bottom-bar buttons (Mission, Achieve, Home, Shop, Storage): an icon as child 0,
        /// a label as child 1 and a hidden notice badge.
        /// </summary>
        private static void BuildBottomBar(BottomOverlayViewer viewer)
        {
            var names = new[] { "Mission", "Achieve", "Home", "Shop", "Storage" };
            var buttons = viewer.GetComponentsInChildren<ButtonAnimation>(true);
            for (int i = 0; i < buttons.Length; i++)
            {
                var button = buttons[i].gameObject;
                button.name = names[i];
                AddChild(button, "Icon").AddComponent<Image>();
                AddChild(button, "Text").AddComponent<Text>().text = names[i];
                AddChild(button, "INotify").SetActive(false);
            }
        }

        /// <summary>
        /// The level map: a scroll holding the map group, whose first children are one node per
        /// level asset in level order, each with its button (every sixth is a boss node), and the
        /// selection frame.
        /// </summary>
        private static void BuildLevelMap(SelectLevelPage page)
        {
            var scroll = AddChild(page.gameObject, "Scroll");
            var group = AddChild(scroll, "Map");
            group.AddComponent<CreateLockImg>();
            SetField(page, "_scroll", scroll.transform);
            SetField(page, "_group", group.AddComponent<RectTransform>());
            SetField(page, "_selectRect", AddChild(page.gameObject, "Select").AddComponent<RectTransform>());

            int count = Math.Max(1, Resources.LoadAll<Sydelio.LevelData>("Levels").Length);
            for (int i = 0; i < count; i++)
            {
                var node = AddChild(group, "Level " + (i + 1));
                var item = node.AddComponent<LevelItemUI>();
                item.Level = i;
                item.TxtLevel.text = (i + 1).ToString();
                if ((i + 1) % 6 != 0)
                    UnityEngine.Object.DestroyImmediate(item.Boss);
                AddChild(node, "Button").AddComponent<ButtonAnimation>();
                page.Levels.Add(item);
            }

            page.transform.Find("ButtonVideo").gameObject.AddComponent<ButtonAnimation>().onClick.AddListener(page.BtnAddFree);

            var mark = page.GetComponentInChildren<LevelSelectMark>(true);
            mark.NormalGroup.AddComponent<Animator>();
            mark.BossGroup.SetActive(false);
        }

        private static GameObject[] BlankPrefabs(GameObject parent, string name, int count)
        {
            return Enumerable.Range(0, count).Select(i =>
            {
                var prefab = AddChild(parent, name + i);
                prefab.SetActive(false);
                return prefab;
            }).ToArray();
        }

        /// <summary>Free currency by video: one watch paying the amount, given back after the time.</summary>
        private static void FreeByVideo(LocalCountDownForCurrency timer, int maxTime, int value)
        {
            timer.MaxCount = 1;
            timer.MaxTime = maxTime;
            timer.Values.Add(value);
        }

        private static Spine.Unity.SkeletonDataAsset[] BlankArt(int count)
        {
            return Enumerable.Range(0, count).Select(_ => ScriptableObject.CreateInstance<Spine.Unity.SkeletonDataAsset>()).ToArray();
        }

        /// <summary>A serialized reference of a component, as the scene sets it.</summary>
        private static void SetField(object target, string name, object value)
        {
            target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
        }

        /// <summary>A button whose click the scene binds to a handler of the game.</summary>
        private static void AddButton(GameObject parent, string name, UnityAction onClick)
        {
            AddChild(parent, name).AddComponent<ButtonAnimation>().onClick.AddListener(onClick);
        }

        /// <summary>Moves the group's named siblings under it, as the scene nests them.</summary>
        private static void Regroup(GameObject group, params string[] names)
        {
            foreach (var name in names) group.transform.parent.Find(name).SetParent(group.transform, false);
        }

        private static GameObject AddChild(GameObject parent, string name)
        {
            var child = new GameObject(name);
            child.transform.SetParent(parent.transform, false);
            return child;
        }
    }
}
