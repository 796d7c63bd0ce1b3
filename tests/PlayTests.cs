using System;
using System.IO;
using Sydelio;
using Sydelio.Common;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class PlayTests
{
    public PlayTests()
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "spaceshooter-tests", Guid.NewGuid().ToString());
        Host.Scene.Build();
    }

    [Fact]
    public void ALevelFromTheMapIsPlayedWithTheEquippedShipAndAWinOpensTheNextLevel()
    {
        var data = MonoService<GameData>.Instance;
        data.CurrentAircraftData.BuyShip(2, true);
        UIManager.Instance.HomePage._btaStartGame.OnPointerClick(new PointerEventData(null));
        EngineLoop.Run(0.5f);
        GameObject.Find("UIManager/SelectLevelPage/Scroll/Map/Level 1/Button").GetComponent<ButtonAnimation>().OnPointerClick(new PointerEventData(null));
        EngineLoop.Run(0.5f);

        Assert.Equal(new[] { "GamePage" }, Host.Scene.ActivePages());
        Assert.Equal(2, PlayerController.Instance.CurPlayer.PlayerIndex);

        // The level has no waves, so it is won once the attack starts; the map announces the ship
        // that level 1 unlocks.
        EngineLoop.Run(3f);
        Assert.Equal(new[] { "SelectLevelPage", "Announce" }, Host.Scene.ActivePages());
        Assert.Equal(1, data.PlayerInfo.CurrentLevel);
        Assert.Equal("Ship 2", GameObject.Find("UIManager/Announce/RewardAnnounce/_rewardGroup/_txtMain").GetComponent<Text>().text);
    }

    [Fact]
    public void PlayerBulletsDamageAnEnemyThroughItsPartAndItsKillScores()
    {
        var prefab = new GameObject("Enemy1");
        prefab.SetActive(false);
        prefab.AddComponent<EnemyBase>();
        var body = new GameObject("Body");
        body.transform.SetParent(prefab.transform);
        body.tag = "E";
        body.AddComponent<BoxCollider2D>();
        body.AddComponent<EnemyTriggerDam>();
        var enemy = Singleton<EnemyPool>.Instance.Pool.Spawn(prefab).GetComponent<EnemyBase>();
        enemy.InitHp(MonoService<GameData>.Instance.EnemiesData.Datas[0]);
        enemy.transform.position = new Vector3(0, 2);
        var kills = 0;
        enemy.AddOnKilledListener(() => kills++);
        var score = Service<GamePlayState>.Instance.InGameScore;

        var ship = PlayerController.Instance.GetComponentInChildren<PlayerAttack>(true);
        for (int i = 0; i < 3; i++)
        {
            var bullet = Singleton<BulletPool>.Instance.Pool.Spawn(ship.BulletPrefab);
            bullet.GetComponent<PlayerBullet>().InitBullet(40);
            bullet.GetComponent<BulletMoveDirect>().SetDirect(Vector2.up, 10);
            bullet.transform.position = Vector3.zero;
            EngineLoop.Run(0.4f);
            Assert.False(bullet.gameObject.activeSelf);
        }

        Assert.Equal(1, kills);
        Assert.Equal(score + 10, Service<GamePlayState>.Instance.InGameScore);
        Assert.False(enemy.gameObject.activeSelf);
    }
}
