using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Free currency by video: MaxCount watches, each paying the next amount of Values (the last one
/// repeats); once they are used up, a countdown of MaxTime seconds gives them back. State is kept
/// in PlayerPrefs under keys built from the GameObject name.
/// </summary>
public class LocalCountDownForCurrency : MonoBehaviour
{
    public int MaxTime;
    public int MaxCount;
    public List<int> Values = new List<int>();

    private Action<bool, int> _onState;
    private Action<int> _onCurrent;
    private int _used;
    private long _startTicks;
    private int _usedBefore;
    private long _startTicksBefore;

    /// <summary>True while a watch is left.</summary>
    public bool CanWatch => _used < MaxCount;

    /// <summary>The amount the next watch pays.</summary>
    public int GetCurrent => Values.Count == 0 ? 0 : Values[Math.Min(_used, Values.Count - 1)];

    private string UsedKey => name + "u";
    private string StartKey => name + "s";

    private void OnEnable()
    {
        LoadData();
    }

    /// <summary>onState gets (can watch, watches left); onCurrent the amount of the next watch.</summary>
    public void SetAction(Action<bool, int> onState, Action<int> onCurrent)
    {
        _onState = onState;
        _onCurrent = onCurrent;
        Notify();
    }

    public void LoadData()
    {
        _used = PlayerPrefs.GetInt(UsedKey, 0);
        long.TryParse(PlayerPrefs.GetString(StartKey), out _startTicks);
        StopAllCoroutines();
        if (_used >= MaxCount && MaxCount > 0)
        {
            StartCoroutine(Wait());
        }
        Notify();
    }

    /// <summary>Uses one watch; the last one starts the countdown.</summary>
    public void StartCount()
    {
        _usedBefore = _used;
        _startTicksBefore = _startTicks;
        _used++;
        if (_used >= MaxCount)
        {
            _startTicks = DateTime.Now.Ticks;
            StopAllCoroutines();
            StartCoroutine(Wait());
        }
        Save();
        Notify();
    }

    /// <summary>Gives back the watch of the last StartCount (the video was skipped or failed).</summary>
    public void Cancel()
    {
        _used = _usedBefore;
        _startTicks = _startTicksBefore;
        StopAllCoroutines();
        if (_used >= MaxCount && MaxCount > 0)
        {
            StartCoroutine(Wait());
        }
        Save();
        Notify();
    }

    private IEnumerator Wait()
    {
        // The time already passed, offline included, is taken off once; then it ticks each second.
        var timeLeft = MaxTime - (DateTime.Now - new DateTime(_startTicks)).TotalSeconds;
        while (timeLeft > 0)
        {
            yield return new WaitForSecondsRealtime(1f);
            timeLeft -= 1;
        }
        _used = 0;
        Save();
        Notify();
    }

    private void Save()
    {
        PlayerPrefs.SetInt(UsedKey, _used);
        PlayerPrefs.SetString(StartKey, _startTicks.ToString());
    }

    private void Notify()
    {
        _onState?.Invoke(CanWatch, MaxCount - _used);
        _onCurrent?.Invoke(GetCurrent);
    }
}
