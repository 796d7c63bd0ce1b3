/*
 * Plays level 1 with the saved ship and drone, then checks what happens in play: shots that kill,
 * drone damage and pickups. The constructor points persistent data at a new temporary folder and
 * builds the scene, so each test starts from an empty save. PlayLevel1 starts level 1 from the map
 * through PlayTests, runs the engine loop for the given seconds and returns every message logged
 * above plain Log level. The tests assert that list is empty, then step single frames with
 * EngineLoop.Frame to watch enemies, bullets and the player.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Sydelio;
using Sydelio.Common;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class ShipTests
{
    private static GameData Data => MonoService<GameData>.Instance;
    private static PlayerController Player => PlayerController.Instance;

    public ShipTests()
    {
        // xUnit makes a new instance for each test, so each test gets its own Guid-named folder
        // and no save carries over from another test.
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "spaceshooter-tests", Guid.NewGuid().ToString());
        Host.Scene.Build();
    }

    /// <summary>Plays level 1 from the map with the saved player's ship and drone; gives the errors logged.</summary>
    private static List<string> PlayLevel1(float seconds)
    {
        var errors = new List<string>();
        // Warnings, errors, asserts and exceptions are collected; ordinary Log messages are not.
        Application.LogCallback onLog = (message, stack, type) => { if (type != LogType.Log) errors.Add(message); };
        Application.logMessageReceived += onLog;
        try
        {
            PlayTests.PlayFromTheMap(1);
            EngineLoop.Run(seconds);
        }
        finally
        {
            // Unhooked in finally so a play that throws leaves no handler behind to fill this list
            // during later tests.
            Application.logMessageReceived -= onLog;
        }
        return errors;
    }

    [Fact]
    public void EachShipFiresAndItsShotsKillTheFirstWave()
    {
        for (int ship = 0; ship < Data.ShipsUpgradeData.Ships.Count; ship++)
        {
            Data.CurrentAircraftData.BuyShip(ship, true);
            Assert.Empty(PlayLevel1(4.5f));
            Assert.Equal(ship, Player.CurPlayer.PlayerIndex);
            Assert.Equal(20, Service<GamePlayState>.Instance.InGameScore);
        }
    }

    [Fact]
    public void AnEquippedDroneHitsEnemiesWithItsOwnDamage()
    {
        // Drones 1 and 4 have no attack of their own.
        foreach (var drone in new[] { 1, 2, 4, 5 })
        {
            Data.CurrentAircraftData.BuyDrone(drone);
            Data.PlayerInfo.IndexDrone = drone;
            Assert.Empty(PlayLevel1(2f));
            // The damage each hit took off an enemy, frame by frame.
            var hits = new List<float>();
            var hp = new Dictionary<EnemyBase, float>();
            // 240 frames of 1/60 s is 4 seconds of play after the 2 seconds above.
            for (int frame = 0; frame < 240; frame++)
            {
                EngineLoop.Frame(1f / 60f);
                foreach (var enemy in UnityEngine.Object.FindObjectsOfType<EnemyBase>())
                {
                    // An enemy's first sighting only records its hp. A hit counts only as a drop
                    // between two frames, and several hits in one frame merge into one drop, so
                    // the assert only needs one frame with a single drone hit.
                    if (hp.TryGetValue(enemy, out var before) && enemy.CurHp < before) hits.Add(before - enemy.CurHp);
                    hp[enemy] = enemy.CurHp;
                }
            }
            Assert.Contains(Data.DronesUpgradeData.Drones[drone].BulletDame, hits);
        }
    }

    [Fact]
    public void PickupsRaiseTheBulletLevelToTenStartTheSuperAndChangeTheShip()
    {
        // The ship has just started to fire; none of its bullets has left the screen yet.
        PlayLevel1(2.05f);
        // The item spawns one unit above the player; after one frame it must be inactive, meaning
        // it was picked up.
        void Drop(int id)
        {
            var item = Singleton<ItemPool>.Instance.SpawnItem();
            item.SetItem(id);
            item.transform.position = Player.transform.position + Vector3.up;
            EngineLoop.Frame(1f / 60f);
            Assert.False(item.gameObject.activeSelf);
        }
        int NextVolley()
        {
            var bullets = Singleton<BulletPool>.Instance.Pool.GetPoolContainer(Player.CurPlayer.BulletPrefab).GetSpawnedEnumerable();
            // Steps frames until the spawned bullet count changes and returns the change. Bullets
            // leaving the screen would lower the count, which is why the ship is still in its
            // first second of fire.
            for (int before = bullets.Count(); ; EngineLoop.Frame(1f / 60f))
                if (bullets.Count() != before) return bullets.Count() - before;
        }

        // With no other ship owned, a ship pickup keeps the ship.
        Drop((int)ItemID.Ship);
        Assert.Equal(0, Player.CurPlayer.PlayerIndex);
        // Owning a second ship lets the later ship pickup switch ships; the replay starts on ship
        // 1.
        Data.CurrentAircraftData.BuyShip(1, true);
        PlayLevel1(2.05f);

        Drop((int)ItemID.Bullet);
        Assert.Equal(1, Player.CurPlayer.BulletLevel);
        Assert.Equal(2, NextVolley());
        // 1 plus 11 more pickups would be 12, but the level stops at 10.
        for (int i = 0; i < 11; i++) Drop((int)ItemID.Bullet);
        Assert.Equal(10, Player.PlayerBulletLevel);
        Assert.Equal(5, NextVolley());

        Drop((int)ItemID.Power);
        Assert.True(Player.IsSuper);
        EngineLoop.Run(0.1f);
        Assert.Equal(2, Player.CurPlayer.RatIncrease);

        // A ship pickup is one of the other ships the player owns: here ship 1.
        Drop((int)ItemID.Ship);
        // Switching from ship 1 to ship 0 keeps the ship firing and keeps bullet level 10.
        Assert.Equal(0, Player.CurPlayer.PlayerIndex);
        Assert.True(Player.CurPlayer.IsAttacking);
        Assert.Equal(10, Player.CurPlayer.BulletLevel);
    }
}
