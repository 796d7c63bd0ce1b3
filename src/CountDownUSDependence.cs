/*
 * Keeps a text label counting down to a fixed target date and clears it when the LocalCountDown
 * completes. The countdown is rebuilt from the current clock on start and on every resume.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public class CountDownUSDependence : MonoBehaviour {
    public Text TxtShow;
    public LocalCountDown Local;

    private void Awake()
    {
        Local.OnTick += () =>
        {
            TxtShow.text = Local.GetTime();
        };
        Local.OnComplete += () =>
        {
            TxtShow.text = string.Empty;
        };
    }

    void Start()
    {
        // Stopping Local's coroutines first keeps an earlier countdown from running alongside the
        // new one.
        Local.StopAllCoroutines();
        Local.MaxTime = GetTime();
        Local.StartCountDown(true);
    }

    private void OnApplicationPause(bool isPause)
    {
        if (!isPause)
        {
            Local.StopAllCoroutines();
            Local.MaxTime = GetTime();
            Local.StartCountDown(true);
        }
    }

    [ContextMenu("test time")]
    public int GetTime()
    {
        var startDate = DateTime.Now;
        // The date is parsed day-first with invariant culture. Once the target has passed, the
        // difference, and so MaxTime, is negative.
        var targetDate = DateTime.ParseExact("5/7/2018", "d/M/yyyy", CultureInfo.InvariantCulture);
        return (int)(targetDate - startDate).TotalSeconds;
    }
}
