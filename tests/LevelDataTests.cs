/*
 * Exercises the level and boss-animation loaders, which are shared Service singletons. Their
 * caches outlive a test, so the level tests clear the level cache before relying on its contents.
 */
using System.Collections.Generic;
using Sydelio;
using Sydelio.Common;
using UnityEngine;
using Xunit;

public class LevelDataTests
{
    [Fact]
    public void GetByIdLoadsTheLevelFileAndCachesIt()
    {
        var service = Service<LevelService>.Instance;
        service.LevelData.Clear();

        // Index 0 resolves to the asset named Level 01 and is stored under key 0, so a second call
        // hands back the same object.
        var level = service.GetById(0);

        Assert.Equal("Level 01", level.name);
        Assert.Same(level, service.LevelData[0]);
        Assert.Same(level, service.GetById(0));
    }

    [Fact]
    public void AMissingLevelLogsThenGetByIdThrowsAndGetLvlByIdGivesNull()
    {
        var errors = new List<string>();
        Application.LogCallback onLog = (message, stack, type) => { if (type == LogType.Error) errors.Add(message); };
        Application.logMessageReceived += onLog;
        try
        {
            // Index 98 asks for Levels/Level 99. Each of the two lookups logs one error, but only
            // GetById throws; GetLvlById returns null.
            Assert.Throws<KeyNotFoundException>(() => Service<LevelService>.Instance.GetById(98));
            Assert.Null(Service<LevelService>.Instance.GetLvlById(98));
        }
        finally
        {
            Application.logMessageReceived -= onLog;
        }
        Assert.Equal(2, errors.Count);
        Assert.Equal("Can not load resource LevelData in Levels/Level 99", errors[0]);
    }

    [Fact]
    public void LoadAllLevelDataAddsOnlyKeysNotCached()
    {
        var service = Service<LevelService>.Instance;
        service.LevelData.Clear();
        var cached = ScriptableObject.CreateInstance<LevelData>();
        service.LevelData.Add(1, cached);

        // Six levels come back, and key 1 keeps the instance that was already cached rather than a
        // newly loaded one.
        var all = service.LoadAllLevelData();

        Assert.Equal(6, all.Count);
        Assert.Equal("Level 01", all[0].name);
        Assert.Same(cached, all[1]);
    }

    [Fact]
    public void EndlessLevelsComeFromTheHalloweenFolder()
    {
        Assert.Equal("Level 01", Service<EndlessLevelService>.Instance.GetById(0).name);
    }

    [Fact]
    public void AMissingBossAnimationIsCachedAsNullForKeyAndIndex()
    {
        var loader = Service<BossAnimationLoader>.Instance;

        Assert.Null(loader.LoadAnimationBossByKey(3));
        Assert.True(loader.animationBosses.ContainsKey(3));
        // The index lookup adds no entry of its own, so the dictionary still holds only the null
        // stored for key 3.
        Assert.Null(loader.LoadAnimationBossByIndex(2));
        Assert.Single(loader.animationBosses);
    }
}
