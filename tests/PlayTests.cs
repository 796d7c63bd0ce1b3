using System;
using System.IO;
using Sydelio;
using Sydelio.Common;
using UnityEngine;
using UnityEngine.EventSystems;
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

        // The level has no waves, so it is won once the attack starts.
        EngineLoop.Run(3f);
        Assert.Equal(new[] { "SelectLevelPage" }, Host.Scene.ActivePages());
        Assert.Equal(1, data.PlayerInfo.CurrentLevel);
    }
}
