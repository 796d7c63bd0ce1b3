using System;
using System.Collections.Generic;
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
        private const int PlayerLayer = 8;
        private const int EnemyBulletLayer = 9;
        private const int EnemyLayer = 10;
        private const int PlayerBulletLayer = 11;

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
            typeof(StatusController),
            typeof(BackgroundInGameController),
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
            config.BoundCards = config.BoundIconCards = config.BoundRewardIconCards = BlankSprites(5);

            // The player's ships, first among its children and in the order of the ship list, each
            // with its bullet prefab (ship 4's a rocket) and blank hit effects; ship 5's beam sets
            // (one, two and three beams), ship 6's bullet sprite and ship 8's special bullet.
            var player = Root<PlayerController>();
            for (int i = 0; i < Ships.Length; i++)
            {
                var attack = (PlayerAttack)AddChild(player.gameObject, Ships[i].Name).AddComponent(Ships[i]);
                attack.transform.SetSiblingIndex(i);
                PlayerBullet(attack.BulletPrefab, typeof(PlayerBullet));
                foreach (var effect in new[] { "_hitParticle", "_effectLaser" }.Select(name => attack.transform.Find(name)).Where(t => t))
                    BlankEffect(effect.gameObject);
                if (attack is Player1Attack || attack is Player5Attack) SetField(attack, "_layerEnemy", (LayerMask)(1 << EnemyLayer));
            }
            player.GetComponentInChildren<Player4Attack>(true).BulletPrefab.AddComponent<PlayerRocket>();
            var laserShip = player.GetComponentInChildren<Player5Attack>(true);
            laserShip.IsLaser = true;
            foreach (var (set, beams) in new[] { ("_oneLaser", 1), ("_twoLaser", 2), ("_superLaser", 3) })
                for (int b = 0; b < beams; b++)
                {
                    var beam = AddChild(laserShip.transform.Find(set).gameObject, "Beam" + b);
                    beam.transform.localPosition = new Vector3((b - (beams - 1) / 2f) * 0.4f, 0);
                    beam.AddComponent<LineRenderer>();
                }
            SetField(player.GetComponentInChildren<Player6Attack>(true), "_Bullets", BlankSprites(1));
            var special = (GameObject)GetField(player.GetComponentInChildren<Player8Attack>(true), "_specialBullet");
            PlayerBullet(special, typeof(Player8SpecialBullet));
            special.AddComponent<SpriteRenderer>();
            AddChild(special, "Glow");

            // The player's ship can be hit: tag "P", a collider and a body, on the layer that enemy
            // bullets touch (the project's layer collision matrix: they touch nothing else, and the
            // player's and drones' bullets touch neither the ship nor each other). It picks up
            // items near it, and its drone anchor lags behind its moves.
            player.tag = "P";
            player.gameObject.layer = PlayerLayer;
            player.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(0.6f, 0.6f);
            player.gameObject.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            for (int layer = 0; layer < 32; layer++)
                if (layer != PlayerLayer) Physics2D.IgnoreLayerCollision(EnemyBulletLayer, layer);
            Physics2D.IgnoreLayerCollision(PlayerBulletLayer, PlayerLayer);
            Physics2D.IgnoreLayerCollision(PlayerBulletLayer, PlayerBulletLayer);
            player.gameObject.AddComponent<ItemCheckRegion>();
            player.DronePosition.gameObject.AddComponent<DronePositionMovement>();

            // The drones, in the order of the drone list, under their controller, which follows the
            // player; drones 3 and 6 fire bullets (a homing rocket, a straight shot), drone 2 a laser.
            var drones = AddChild(player.gameObject, "DroneController");
            drones.AddComponent<DroneMovement>();
            drones.AddComponent<DroneController>();
            var droneTypes = new[] { typeof(DroneAttack), typeof(Drone2Attack), typeof(Drone3Attack), typeof(Drone4Attack), typeof(Drone5Attack), typeof(Drone6Attack) };
            foreach (var type in droneTypes)
            {
                var drone = AddChild(drones, type.Name).AddComponent(type);
                var bullet = GetField(drone, "_bulletPrefab");
                if (bullet != null) DroneBullet((GameObject)bullet, drone is Drone3Attack ? typeof(DroneRocketBullet) : typeof(DroneBulletMoveDirect));
                if (drone is Drone2Attack) SetField(drone, "_layerMask", (LayerMask)(1 << EnemyLayer));
                if (drone is Drone6Attack) SetField(drone, "deltaRange", 0.3f);
            }

            // Blank effect prefabs that go back to their pool: a hit and a fire effect for each
            // ship, four enemy explosions, and the wave warning.
            var gameConfig = Root<GameConfig>();
            gameConfig.PlayerBulletHitEffects = BlankPrefabs(gameConfig.gameObject, "HitEffect", Ships.Length);
            gameConfig.PlayerFireEffects = BlankPrefabs(gameConfig.gameObject, "FireEffect", Ships.Length);
            gameConfig.EnemyDieEffects = BlankPrefabs(gameConfig.gameObject, "DieEffect", 4);
            var warning = Root<EffectPool>().transform.Find("warningWavePrefab").gameObject;
            warning.SetActive(false);
            warning.AddComponent<AutoDestroyEffect>();

            BuildPlayParts(Root<EnemyPool>(), Root<ItemPool>(), Root<StatusController>(), Root<BackgroundInGameController>());
            BuildPrefabs();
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
        /// level asset in level order, each with its button (every sixth is a boss node) and a dot of
        /// the path, and the selection frame.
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
                item.Dots.Add(AddChild(node, "Dot").AddComponent<Image>());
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
                BlankEffect(prefab);
                return prefab;
            }).ToArray();
        }

        /// <summary>
        /// The play parts of the scene: the rocks (rows 2 to 4 of EnemiesData) and the gift box of
        /// the enemy pool, the item pool's item (falling) and Halloween item, the status banner with its
        /// animations, and the backgrounds (one for levels 1 to 6, and the boss battle's and the
        /// other modes'), each a scrolling layer.
        /// </summary>
        private static void BuildPlayParts(EnemyPool enemyPool, ItemPool itemPool, StatusController status, BackgroundInGameController backgrounds)
        {
            var rocks = new[] { "smallRock", "normalRock", "bigRock" };
            for (int i = 0; i < rocks.Length; i++)
            {
                var rock = AddChild(enemyPool.gameObject, rocks[i]);
                rock.SetActive(false);
                rock.tag = "R";
                rock.layer = EnemyLayer;
                rock.AddComponent<BoxCollider2D>();
                rock.AddComponent<EnemyBase>().Index = 2 + i;
                SetField(enemyPool, rocks[i], new[] { rock });
            }
            var giftBox = enemyPool.transform.Find("giftBoxPrefab").gameObject;
            giftBox.SetActive(false);
            giftBox.tag = "G";
            giftBox.layer = EnemyLayer;
            giftBox.AddComponent<BoxCollider2D>();
            giftBox.AddComponent<GiftBox>();

            var item = itemPool.transform.Find("itemPrefab").gameObject;
            var halloweenItem = itemPool.transform.Find("halloweenItemPrefab").gameObject;
            item.SetActive(false);
            halloweenItem.SetActive(false);
            item.tag = halloweenItem.tag = "I";
            SetField(item.AddComponent<ItemBase>(), "_moveDirect", Vector3.down * 1.5f);
            halloweenItem.AddComponent<Rigidbody2D>();
            halloweenItem.AddComponent<HalloweenItem>();

            status._aniNames = new List<string> { "Great", "Excellent" };
            status._warningBoss = "Warning";

            GameObject Background(string name)
            {
                var background = new GameObject(name);
                background.SetActive(false);
                var layer = AddChild(background, "Layer");
                layer.AddComponent<SpriteRenderer>();
                SetField(background.AddComponent<BackgroundIngame>(), "_layers", new List<BackgroundScroll> { layer.AddComponent<BackgroundScroll>() });
                SetField(background.GetComponent<BackgroundIngame>(), "_layerInfors", new List<BackgroundInfo> { new BackgroundInfo { Speed = 0.08f } });
                Resources.Hold(background);
                return background;
            }
            SetField(backgrounds, "_allBg", new[] { Background("Background1") });
            SetField(backgrounds, "_bbBg", Background("BossBattleBackground"));
            SetField(backgrounds, "_originBg", Background("Background"));
        }

        /// <summary>
        /// The game's prefab assets in Resources, made once a run of the program as assets outlive
        /// the scene: the enemies by id (EnemiesData rows 0 and 1) and the bosses in the boss list
        /// order (rows 5 to 9), with their parts, guns, shield and lasers, and their bullets.
        /// </summary>
        private static void BuildPrefabs()
        {
            if (Resources.Load<GameObject>("Prefabs/Enemies/Enemy1")) return;
            var enemies = new[] { typeof(EnemyBase), typeof(Enemy6) };
            for (int i = 0; i < enemies.Length; i++)
            {
                var enemy = new GameObject("Enemy" + (i + 1));
                enemy.SetActive(false);
                ((EnemyBase)enemy.AddComponent(enemies[i])).Index = i;
                Part(enemy, "Body", 0.8f);
                Resources.Hold(enemy, "Prefabs/Enemies/" + enemy.name);
            }

            // Each boss and its bullets: the fields that hold them and their movers.
            var bosses = new (Type boss, (string field, Type mover)[] bullets)[]
            {
                (typeof(Boss1), new[] { ("_bulletPrefab", typeof(EnemyBulletMoveDirect)) }),
                (typeof(Boss10), new[] { ("_bulletAttack1", typeof(EnemyHomeMissing)), ("_bulletAttack2", typeof(EnemyBulletMoveDirect)), ("_bulletAttack3", typeof(EnemyBulletMoveDirect)) }),
                (typeof(Boss11), new[] { ("_bulletPrefab", typeof(EnemyBulletMoveDirect)) }),
                (typeof(Boss12), new[] { ("_target", typeof(EnemyBulletMoveDirect)), ("_normal", typeof(EnemyBulletMoveDirect)), ("_skill", typeof(EnemyBulletMoveDirect)) }),
                (typeof(Boss13), new[] { ("_ballBullet", typeof(BossZone12Bullet)), ("_candyBullet", typeof(BossZone12Bullet)), ("_giftBullet", typeof(BossZone12Bullet)) }),
            };
            for (int i = 0; i < bosses.Length; i++)
            {
                var root = new GameObject(bosses[i].boss.Name);
                root.SetActive(false);
                root.tag = "B";
                root.AddComponent<BossBase>().Index = 5 + i;
                var boss = (Boss)root.AddComponent(bosses[i].boss);
                foreach (var (field, mover) in bosses[i].bullets)
                {
                    var value = GetField(boss, field);
                    EnemyBullet(value is Transform t ? t.gameObject : (GameObject)value, mover);
                }
                // Boss 10's missiles follow the ship for two seconds.
                if (boss is Boss10) SetField(((Transform)GetField(boss, "_bulletAttack1")).GetComponent<EnemyHomeMissing>(), "_timerFollowPlayer", 2f);
                if (boss is Boss11)
                {
                    // Its parts come off: two levels below the root, each with a body that falls when
                    // the part breaks off.
                    var part = Part(AddChild(root, "Parts"), "Part", 2f, typeof(Boss11TriggerDamage));
                    var body = part.AddComponent<Rigidbody2D>();
                    body.bodyType = RigidbodyType2D.Kinematic;
                    SetField(part.GetComponent<Boss11TriggerDamage>(), "_rigid", body);
                }
                else
                {
                    Part(root, "Body", 2f);
                }
                var parts = root.GetComponent<BossBase>().Part;
                if (boss is Boss12 boss12)
                {
                    root.AddComponent<Boss12Event>();
                    foreach (var laser in root.GetComponentsInChildren<LaserScript>(true))
                        SetField(laser, "_layerMask", (LayerMask)(1 << PlayerLayer));
                    // It idles a second between attacks; its animations are named after their fields.
                    boss12.timePerAttack = 1;
                    foreach (var name in new[] { "IdleAnim", "AppearAnim", "Attack1Anim", "Attack2Anim", "Attack3Anim", "Attack4Anim", "_normalLoop", "_laserLoop" })
                        SetField(boss12, name, name);
                }
                if (boss is Boss13 boss13)
                {
                    SetField(boss13, "_balls", BlankSprites(3));
                    SetField(boss13, "_gifts", BlankSprites(3));
                    boss13.Shield.tag = "Shield";
                    boss13.Shield.gameObject.AddComponent<CircleCollider2D>();
                    // Its guns, beside the shield, are the parts of its shield phase.
                    var guns = root.GetComponentsInChildren<Boss13Gun>(true);
                    for (int g = 0; g < guns.Length; g++)
                    {
                        guns[g].transform.localPosition = new Vector3(g == 0 ? 1.5f : -1.5f, 0);
                        parts.Add(Part(guns[g].gameObject, "Body", 0.8f).GetComponent<EnemyTriggerDam>());
                    }
                    foreach (var ball in root.GetComponentsInChildren<BossZone12Bullet>(true))
                    {
                        ball.gameObject.AddComponent<SpriteRenderer>();
                        ball.BlowEffect.gameObject.AddComponent<CircleCollider2D>();
                        ball.BlowEffect.gameObject.AddComponent<BossZone12Explosion>();
                        EnemyBullet(ball.BlowEffect.gameObject, null);
                    }
                }
                Resources.Hold(root, "Prefabs/Bosses/" + root.name);
            }
        }

        /// <summary>A player bullet template (hidden): its bullet class, a straight mover, a collider and a body.</summary>
        private static void PlayerBullet(GameObject bullet, Type type)
        {
            bullet.SetActive(false);
            bullet.layer = PlayerBulletLayer;
            bullet.AddComponent(type);
            bullet.AddComponent<BulletMoveDirect>();
            bullet.AddComponent<BoxCollider2D>();
            bullet.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        }

        /// <summary>A drone bullet template (hidden): a sprite, a collider, a body, DroneBullet with its hit effect, and its mover.</summary>
        private static void DroneBullet(GameObject bullet, Type mover)
        {
            bullet.SetActive(false);
            bullet.layer = PlayerBulletLayer;
            bullet.AddComponent<SpriteRenderer>();
            bullet.AddComponent<BoxCollider2D>();
            bullet.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            BlankEffect(bullet.AddComponent<DroneBullet>().HitEnemyEffect);
            bullet.AddComponent(mover);
        }

        /// <summary>A blank effect prefab (hidden) that goes back to its pool.</summary>
        private static void BlankEffect(GameObject effect)
        {
            effect.SetActive(false);
            effect.AddComponent<AutoDestroyEffect>();
        }

        /// <summary>A collider part of an enemy (tag "E") that hands its hits to the enemy.</summary>
        private static GameObject Part(GameObject enemy, string name, float size, Type type = null)
        {
            var part = AddChild(enemy, name);
            part.transform.SetSiblingIndex(0);
            part.tag = "E";
            part.layer = EnemyLayer;
            part.AddComponent<BoxCollider2D>().size = new Vector2(size, size);
            part.AddComponent(type ?? typeof(EnemyTriggerDam));
            return part;
        }

        /// <summary>An enemy bullet template (hidden): EnemyBullet, its mover, a collider and a body.</summary>
        private static void EnemyBullet(GameObject bullet, Type mover)
        {
            bullet.SetActive(false);
            bullet.layer = EnemyBulletLayer;
            bullet.AddComponent<EnemyBullet>();
            if (mover != null) bullet.AddComponent(mover);
            bullet.AddComponent<CircleCollider2D>().radius = 0.1f;
            bullet.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        }

        private static Sprite[] BlankSprites(int count)
        {
            return Enumerable.Range(0, count).Select(_ => (Sprite)Activator.CreateInstance(typeof(Sprite), true)).ToArray();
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

        private const BindingFlags Fields = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>A serialized reference of a component, as the scene sets it.</summary>
        private static void SetField(object target, string name, object value)
        {
            target.GetType().GetField(name, Fields).SetValue(target, value);
        }

        /// <summary>What a serialized field of a component holds; null when it has no such field.</summary>
        private static object GetField(object target, string name)
        {
            return target.GetType().GetField(name, Fields)?.GetValue(target);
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
