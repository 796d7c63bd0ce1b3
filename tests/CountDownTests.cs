/*
 * Drives LocalCountDown through its lifecycle: a timer is built on a fresh object, run by
 * EngineLoop, then disabled or destroyed and built again under the same object name. Its saved
 * state is found by that name plus a one-letter suffix. The figures in these tests fit one tick on
 * start and one tick after each real second.
 */
using System;
using System.IO;
using UnityEngine;
using Object = UnityEngine.Object;
using Xunit;

public class CountDownTests
{
    public CountDownTests()
    {
        // xUnit creates a new instance for each test, so each test gets its own data directory and
        // a freshly built scene.
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "spaceshooter-tests", Guid.NewGuid().ToString());
        Host.Scene.Build();
    }

    private static LocalCountDown NewTimer(string name, int maxTime)
    {
        var go = new GameObject(name);
        // Unity runs Awake and OnEnable of a component added to an inactive object only when the
        // object is activated, so MaxTime is already set when the timer's start-up code runs.
        go.SetActive(false);
        var timer = go.AddComponent<LocalCountDown>();
        timer.MaxTime = maxTime;
        go.SetActive(true);
        return timer;
    }

    [Fact]
    public void CountsDownInRealSecondsThenCompletes()
    {
        var timer = NewTimer("FuelTimer", 3);
        int ticks = 0, completes = 0;
        timer.OnTick += () => ticks++;
        timer.OnComplete += () => completes++;
        // The slowed time scale must not slow the timer. From 3 s, a tick on start and one after a
        // second leave 0:01 after 1.1 s.
        Time.timeScale = 0.2f;

        timer.StartCountDown();
        EngineLoop.Run(1.1f);
        Assert.Equal("0:01", timer.GetTime());
        Assert.False(timer.Done);
        // Disabled and enabled again, it goes on from the time it kept.
        timer.gameObject.SetActive(false);
        timer.gameObject.SetActive(true);

        EngineLoop.Run(2f);
        Assert.Equal(3, ticks);
        Assert.Equal(1, completes);
        Assert.True(timer.Done);
    }

    [Fact]
    public void ARestartRestoresTheTimeThatPassed()
    {
        var timer = NewTimer("BoxTimer", 600);
        timer.StartCountDown();
        EngineLoop.Run(2.5f);
        Assert.Equal("9:57", timer.GetTime());
        timer.gameObject.SetActive(false);
        Object.DestroyImmediate(timer.gameObject);
        // The game was closed for a minute.
        PlayerPrefs.SetString("BoxTimerl", DateTime.Now.AddSeconds(-60).ToString());

        var restarted = NewTimer("BoxTimer", 600);

        // 597 s were left; 60 s passed offline and the restart ticks once at once.
        Assert.False(restarted.Done);
        // 597 − 60 − 1 = 536; the lower bound allows for the time the test itself takes.
        Assert.InRange(restarted.TimeCount.TotalSeconds, 535, 536);
    }

    [Fact]
    public void OfflineTimeLongerThanTheRestCompletesOrContinuesCycles()
    {
        var timer = NewTimer("GemTimer", 60);
        timer.StartCountDown();
        EngineLoop.Run(0.5f);
        Object.DestroyImmediate(timer.gameObject);
        PlayerPrefs.SetString("GemTimerl", DateTime.Now.AddSeconds(-150).ToString());

        var completes = 0;
        var go = new GameObject("GemTimer");
        go.SetActive(false);
        var done = go.AddComponent<LocalCountDown>();
        done.MaxTime = 60;
        done.OnComplete += () => completes++;
        go.SetActive(true);
        Assert.Equal(1, completes);
        Assert.True(done.Done);

        Object.DestroyImmediate(go);
        PlayerPrefs.SetString("GemTimerl", DateTime.Now.AddSeconds(-150).ToString());
        PlayerPrefs.SetInt("GemTimerc", 20);
        var cycling = NewTimer("GemTimer", 60);
        // IsContinue is set only after activation, so LoadData is called again to count the
        // offline time with cycling on.
        cycling.IsContinue = true;
        cycling.LoadData();
        Assert.Equal(3, cycling.NumberTimeCount);
        Assert.InRange(cycling.TimeCount.TotalSeconds, 49, 50);
    }
}
