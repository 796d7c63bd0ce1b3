/*
 * Plays levels and bosses on a freshly built scene by running EngineLoop for set spans of seconds.
 * At each point the tests check enemies, bullets, pooled effects, the score and the active pages.
 * Levels are entered through the map as a player would. Bosses are also spawned straight from the
 * EnemyPool, given their data and hit directly on their damage parts. Timings add up, so each
 * assertion depends on every run before it in the same test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Sydelio;
using Sydelio.Common;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class PlayTests
{
    private static PlayerInfo Player => MonoService<GameData>.Instance.PlayerInfo;
    private static int Score => Service<GamePlayState>.Instance.InGameScore;

    public PlayTests()
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "spaceshooter-tests", Guid.NewGuid().ToString());
        Host.Scene.Build();
    }

    /// <summary>Plays a level from the map, as a player who has passed the levels before it.</summary>
    internal static void PlayFromTheMap(int level)
    {
        // One below the wanted level makes that level the next to play; saving and rebuilding load
        // this into the new scene.
        Player.CurrentLevel = level - 1;
        Player.SaveData();
        Host.Scene.Build();
        MenuTests.Click("UIManager/HomePage/_btaStartGame");
        // The map announces what the passed levels unlocked; the player closes each notice.
        while (GameObject.Find("UIManager/Announce")) MenuTests.Click("UIManager/Announce/RewardAnnounce/_rewardGroup/_btnClose");
        MenuTests.Click("UIManager/SelectLevelPage/Scroll/Map/Level " + level + "/Button");
    }

    /// <summary>
    /// FindObjectsOfType returns only active objects, so despawned enemies drop out of the count.
    /// </summary>
    private static EnemyBase[] Enemies() => UnityEngine.Object.FindObjectsOfType<EnemyBase>();

    private static IEnumerable<PoolBehaviour> Spawned(Pools pool, GameObject prefab) => pool.GetPoolContainer(prefab).GetSpawnedEnumerable();

    [Fact]
    public void ALevelsWavesComeAlongTheirPathsAndTheShipsBulletsKillThemUntilTheLevelIsWon()
    {
        PlayFromTheMap(1);
        Assert.Equal(new[] { "GamePage" }, Host.Scene.ActivePages());
        Assert.False(UIManager.Instance.TopBarController.gameObject.activeSelf);

        // Two seconds after the start the first wave comes in along its paths, from both sides.
        EngineLoop.Run(1.8f);
        // The sorted signs being exactly -1 and 1 means two enemies, one on either side of the
        // centre. The 0.3 s of the click plus 1.8 s puts this just past two seconds.
        Assert.Equal(new[] { -1f, 1f }, Enemies().Select(e => Mathf.Sign(e.transform.position.x)).OrderBy(x => x));
        Assert.All(Enemies(), e => Assert.True(e.transform.position.y > 6));

        EngineLoop.Run(1.2f);
        // One kill worth 10 so far, with exactly one die effect spawned from the effect pool.
        Assert.Equal(10, Score);
        var dieEffects = Spawned(Singleton<EffectPool>.Instance.Pool, GameConfig.Instance.EnemyDieEffects[0]).ToList();
        Assert.Single(dieEffects);
        EngineLoop.Run(1.1f);
        // Within 1.1 s the die effect has gone back to the pool, and the wave's other enemy has
        // been killed.
        Assert.False(dieEffects[0].gameObject.activeSelf);
        Assert.Equal(20, Score);

        // The second wave ignores the bullets that hit it until its enemies reach their slots.
        EngineLoop.Run(2.4f);
        Assert.Equal(3, Enemies().Length);
        Assert.All(Enemies(), e => Assert.True(e.NoDam && e.CurHp == e.Hp));
        // One enemy is already below y 3.5 yet still at full HP.
        Assert.Contains(Enemies(), e => e.transform.position.y < 3.5f);
        EngineLoop.Run(1.2f);
        Assert.Contains(Enemies(), e => !e.NoDam && e.CurHp < e.Hp);

        EngineLoop.Run(5f);
        // Two first-wave kills at 10 and three second-wave kills at 15 give 65.
        Assert.Equal(10 + 10 + 3 * 15, Score);
        Assert.Equal("SelectLevelPage", Host.Scene.ActivePages()[0]);
        Assert.True(UIManager.Instance.TopBarController.gameObject.activeSelf);
        // Playing from the map set CurrentLevel to 0; winning level 1 raises it to 1.
        Assert.Equal(1, Player.CurrentLevel);
        // The won level's path dot turns from the can't-play colour to white.
        Assert.Equal(Color.white, UIManager.Instance.SelectLevelPage.Levels[0].Dots[0].color);
    }

    [Fact]
    public void TheBossLevelWarnsThenItsTunedBossFiresTakesHitsOnItsPartAndDiesAndTheLevelIsWon()
    {
        PlayFromTheMap(6);
        var effects = Singleton<EffectPool>.Instance;
        EngineLoop.Run(5.2f);
        // The warning wave comes from a prefab kept as a child of the effect pool, and exactly one
        // is spawned.
        var warning = Spawned(effects.Pool, effects.transform.Find("warningWavePrefab").gameObject).Single();
        EngineLoop.Run(1.3f);
        Assert.False(warning.gameObject.activeSelf);
        Assert.Equal("Warning", StatusController.Instance.GetComponentInChildren<Spine.Unity.SkeletonAnimation>().AnimationName);
        var boss = Enemies().Single().GetComponent<Boss1>();
        Assert.True(boss.EnemyBase.NoDam);

        // It comes in, then fires its tuned aimed pairs: three pairs, 0.3 s apart.
        EngineLoop.Run(2f);
        Assert.False(boss.EnemyBase.NoDam);
        var bullets = UnityEngine.Object.FindObjectsOfType<EnemyBullet>();
        Assert.Equal(6, bullets.Length);
        var from = bullets[0].transform.position;
        EngineLoop.Frame(0.1f);
        Assert.True(bullets[0].transform.position.y < from.y);
        // An HP between 1 and 99 means the ship's bullets have hurt the boss but not yet killed
        // it.
        Assert.InRange(boss.EnemyBase.CurHp, 1, 99);

        // Below 60 HP it drops two items; then it dies.
        EngineLoop.Run(1.5f);
        Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<ItemBase>().Length);
        Assert.Equal(20 + 500, Score);
        // The boss's death clears the enemy bullets still in flight and spawns die effects 2 and 3
        // from the effect pool.
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<EnemyBullet>());
        Assert.NotEmpty(Spawned(Singleton<EffectPool>.Instance.Pool, GameConfig.Instance.EnemyDieEffects[2]));
        Assert.NotEmpty(Spawned(Singleton<EffectPool>.Instance.Pool, GameConfig.Instance.EnemyDieEffects[3]));

        EngineLoop.Run(6f);
        Assert.Equal("SelectLevelPage", Host.Scene.ActivePages()[0]);
        // Winning level 6 raises CurrentLevel from the 5 that PlayFromTheMap set to 6.
        Assert.Equal(6, Player.CurrentLevel);
    }

    [Fact]
    public void EachBossOfTheListComesInTunedFiresTakesHitsOnItsPartsAndDies()
    {
        var pool = Singleton<EnemyPool>.Instance;
        // Boss12 and Boss13 shoot on their animations' events, which blank art never raises, but
        // Boss13's guns lob their area balls.
        for (int id = 0; id < 5; id++)
        {
            // Boss ids 0 to 4 are spawned straight from the pool and given the BossInformation
            // entry of the same id, without going through a level.
            var boss = pool.SpawnBoss(id).GetComponent<Boss>();
            boss.AssignBossData(MonoService<GameData>.Instance.BossInformation.GetById(id));
            boss.transform.position = new Vector3(0, 3);
            // One short frame runs the newly spawned boss before StartAttack is called.
            EngineLoop.Frame(0.02f);
            boss.StartAttack();
            EngineLoop.Run(1f);
            Assert.Equal(id != 3, UnityEngine.Object.FindObjectsOfType<EnemyBullet>().Length > 0);

            var score = Score;
            // Parts that report another EnemyBase are skipped.
            foreach (var part in boss.GetComponentsInChildren<EnemyTriggerDam>().Where(p => p.EnemyBase == boss.EnemyBase))
                part.TakeDamage(1000);
            // Every part takes a lethal 1000, yet the score rises by one boss entry only, so a
            // death is scored once. The boss entries sit at EnemiesData index 5 + id.
            Assert.Equal(score + MonoService<GameData>.Instance.EnemiesData.Datas[5 + id].Score, Score);
            EngineLoop.Run(3f);
            // Three seconds after the kill, the boss is inactive again.
            Assert.False(boss.gameObject.activeSelf);
        }
    }

    [Fact]
    public void ABossBackFromThePoolFlashesOnHitsAndHasItsBrokenPartBackInPlace()
    {
        var pool = Singleton<EnemyPool>.Instance;
        // Boss 1 is hit, and a lost level takes it off while it flashes; back, a hit flashes it again.
        var boss = pool.SpawnBoss(0).GetComponent<Boss>();
        var body = boss.GetComponentInChildren<EnemyTriggerDam>();
        EngineLoop.Frame(0.02f);
        boss.StartAttack();
        body.TakeDamage(1);
        EngineLoop.Frame(0.02f);
        pool.Pool.DespawnAll();
        // The pool hands back the very same instance, which makes the flash after respawn a check
        // on reuse.
        Assert.Same(boss, pool.SpawnBoss(0).GetComponent<Boss>());
        boss.StartAttack();
        body.TakeDamage(1);
        // While the flash shows, the skin material's _Black colour differs from black.
        Assert.NotEqual(Color.black, boss.MaterialSkin.GetColor("_Black"));

        // Boss 11's part breaks off as it dies and falls away; back, the boss has it on, in its place.
        boss = pool.SpawnBoss(2).GetComponent<Boss>();
        var part = boss.GetComponentInChildren<Boss11TriggerDamage>();
        // The part's local position is recorded before the boss is ever killed.
        var place = part.transform.localPosition;
        EngineLoop.Frame(0.02f);
        boss.StartAttack();
        part.TakeDamage(1000);
        EngineLoop.Run(3f);
        Assert.False(part.gameObject.activeSelf);
        Assert.Same(boss, pool.SpawnBoss(2).GetComponent<Boss>());
        // The boss is moved so the check shows the part follows it; the comparison adds the
        // recorded local offset straight to the new boss position.
        boss.transform.position = new Vector3(1, 2);
        EngineLoop.Run(0.5f);
        Assert.True(part.gameObject.activeInHierarchy);
        Assert.True(Vector2.Distance(boss.transform.position + place, part.transform.position) < 0.01f);
    }

    [Fact]
    public void Boss12StartsOneAttackAfterItsIdleHoweverOftenTheIdleLoops()
    {
        var boss = Singleton<EnemyPool>.Instance.SpawnBoss(3).GetComponent<Boss12>();
        EngineLoop.Run(0.5f);
        Assert.Equal("IdleAnim", boss.Anim.AnimationName);
        // RaiseComplete(0) fires track 0's complete event, as one more idle loop would.
        boss.Anim.state.RaiseComplete(0);
        EngineLoop.Run(0.7f);
        var attack = boss.Anim.state.GetCurrent(0);
        Assert.NotEqual("IdleAnim", attack.animation.Name);
        EngineLoop.Run(0.5f);
        // The same TrackEntry 0.5 s later means no second attack has replaced the first.
        Assert.Same(attack, boss.Anim.state.GetCurrent(0));
    }

    [Fact]
    public void ABossMissileFollowsTheShipAtItsOwnSpeed()
    {
        var boss = Singleton<EnemyPool>.Instance.SpawnBoss(1);
        // Spawned as Boss 10's first attack spawns it, at that attack's speed.
        var missile = Singleton<EnemyBulletPool>.Instance.Pool.Spawn(boss.GetComponentInChildren<EnemyHomeMissing>(true).gameObject).GetComponent<EnemyHomeMissing>();
        missile.MoveSpeed = 2;
        missile.transform.position = new Vector3(2, 3);
        var ship = PlayerController.Instance.transform;
        var distance = Vector2.Distance(ship.position, missile.transform.position);
        EngineLoop.Frame(0.1f);
        // At speed 2, a 0.1 s frame closes 0.2 of the distance to the ship, which the range allows
        // to within 0.01.
        Assert.InRange(distance - Vector2.Distance(ship.position, missile.transform.position), 0.19f, 0.21f);
    }

    [Fact]
    public void AShipHitByABossBulletWithNoLifeLeftLosesTheLevelAndTheMapComesBack()
    {
        PlayFromTheMap(6);
        EngineLoop.Run(6.5f);
        // The ship moves off the boss's line, so the boss lives and its aimed bullets come.
        PlayerController.Instance.GetComponent<PlayerMovement>().OnDrag(new PointerEventData(null) { delta = new Vector2(400, 0) });
        EngineLoop.Run(6f);

        Assert.False(PlayerController.Instance.IsAlive);
        Assert.Equal("SelectLevelPage", Host.Scene.ActivePages()[0]);
        // A lost level leaves CurrentLevel at the 5 that PlayFromTheMap set.
        Assert.Equal(5, Player.CurrentLevel);
    }

    [Fact]
    public void ALevelStartAndItsEndAreLoggedWithTheLevelModeShipAndDrone()
    {
        var events = new List<string>();
        // Only log lines starting with Analytics event are kept, and the handler is removed in
        // finally so it does not outlive the test.
        Application.LogCallback onLog = (message, stack, type) => { if (message.StartsWith("Analytics event")) events.Add(message); };
        Application.logMessageReceived += onLog;
        try
        {
            MonoService<GameData>.Instance.CurrentAircraftData.BuyShip(1, true);
            MonoService<GameData>.Instance.CurrentAircraftData.BuyDrone(2);
            Player.IndexDrone = 2;
            PlayFromTheMap(1);
            // 15 s is longer than the 12.7 s of runs after which the first test sees level 1 won,
            // so the completion is logged.
            EngineLoop.Run(15f);
        }
        finally
        {
            Application.logMessageReceived -= onLog;
        }
        // All four events must appear, exactly and in this order.
        Assert.Equal(new[]
        {
            "Analytics event level_start(level_name=Norm1, mode=Normal_Mode)",
            "Analytics event use_item(item_name=S1, item_category=ship)",
            "Analytics event use_item(item_name=D2, item_category=drone)",
            "Analytics event level_complete(level_name=Norm1, mode=Normal_Mode)",
        }, events);
    }

    [Fact]
    public void TheLevelsBackgroundScrollsDuringPlay()
    {
        PlayFromTheMap(1);
        var layer = UnityEngine.Object.FindObjectOfType<BackgroundScroll>();
        var material = layer.GetComponent<SpriteRenderer>().material;
        EngineLoop.Run(3f);
        var offset = material.GetTextureOffset("_MainTex").y;
        EngineLoop.Run(1f);
        // The offset is already above 0 after 3 s and keeps growing a second later.
        Assert.True(offset > 0);
        Assert.True(material.GetTextureOffset("_MainTex").y > offset);
    }
}
