/*
 * Runs a countdown that outlasts disabling, pausing and restarts by keeping the save moment, the
 * remaining seconds and a done flag in PlayerPrefs under keys built from the object's name. On
 * enable it restores the remaining time from how long has passed since the save; with IsContinue
 * set, the timer loops over MaxTime periods and counts how many ended while away. A coroutine
 * subtracts one second per real second and fires OnTick, and at zero it sets Done and fires
 * OnComplete. With IsAutoLoad on, set MaxTime and the handlers before the object is enabled.
 */
using System;
using System.Collections;
using UnityEngine;

public class LocalCountDown : MonoBehaviour
{
    #region Properties && Fields
    
    /// <summary>
    /// Minus one second, added on every tick to count down.
    /// </summary>
    private readonly TimeSpan _deltaTime = new TimeSpan(0, 0, 0, -1);
    public bool IsContinue;
    public int MaxTime;
    public bool IsAutoLoad = true;
    public Action OnStateChanged;
    public Action OnComplete;
    public Action OnTick;
    public Action<int> OnLoadDataComplete;
    /// <summary>
    /// Set by RestoreCountDown to the number of MaxTime periods that ended while away in looping
    /// mode.
    /// </summary>
    public int NumberTimeCount;
    private Coroutine _count;

    [SerializeField] private bool _isDebug;

    public TimeSpan TimeCount;
    private string _lastTime;
    private string _countTime;
    private string _done;

    #endregion

    #region Get/Set, Awake, Start....

    /// <summary>
    /// Defaults to true when nothing is stored, so a new timer counts as finished until it is
    /// started; every set saves the flag and fires OnStateChanged.
    /// </summary>
    public bool Done
    {
        get => PlayerPrefs.GetInt(_done, 1) == 1;

        set
        {
            PlayerPrefs.SetInt(_done, value ? 1 : 0);
            if (OnStateChanged != null) OnStateChanged();
        }
    }

    private void Awake()
    {
        // Keys are built here so they exist before OnEnable calls LoadData.
        LoadKeyPP();
    }

    private void OnEnable()
    {
        if (IsAutoLoad) LoadData();
    }

    #endregion

    #region Load

    public void LoadData()
    {
        // Builds the keys if LoadData is called before Awake has run.
        if (_lastTime == null || _lastTime.Equals(string.Empty)) LoadKeyPP();
        // A finished timer is restored only in looping mode, and then it does not start ticking.
        if (!Done || IsContinue)
        {
            RestoreCountDown();
            if (!Done) StartCountDown(false);
        }
    }

    #endregion

    #region  MonoBehaviour

    private void OnDisable()
    {
        SaveCountDown();
        // Cleared so the LoadData of the next enable starts a new Tick.
        _count = null;
        StopAllCoroutines();
    }

    private void OnDestroy()
    {
        SaveCountDown();
        StopAllCoroutines();
        RemoveAllAction();
    }

    private void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            _count = null;
            StopAllCoroutines();
            SaveCountDown();
        }
    }
    #endregion

    #region Action

    public void StartCountDown(bool fromStart = true)
    {
        Done = false;
        // With fromStart false, the restored TimeCount is kept.
        if (fromStart) TimeCount = TimeSpan.FromSeconds(MaxTime);
        // The null check stops a second Tick coroutine from running beside the first.
        if (_count == null) _count = StartCoroutine(Tick());
    }

    private IEnumerator Tick()
    {
        while (true)
        {
            // The first second is subtracted at once, before any wait, so a 10 second timer shows
            // 9 as soon as it starts.
            TimeCount = TimeCount.Add(_deltaTime);
            if (OnTick != null) OnTick();
            if (TimeCount.TotalSeconds <= 0)
            {
                Done = true;
                _count = null;
                StopAllCoroutines();
                if (OnComplete != null) OnComplete();
            }
            yield return new WaitForSecondsRealtime(1f);
        }
    }

    public void StopImmediately()
    {
        Done = true;
        _count = null;
        StopAllCoroutines();
        if (OnStateChanged != null) OnStateChanged();
    }

    public string GetTime()
    {
        // For example, 125 seconds gives "2:05", and 90000 seconds reaches the last branch and
        // gives "25:00:00".
        if (TimeCount.TotalSeconds < 3600)
        {
            return $"{TimeCount.Minutes}:{TimeCount.Seconds:00}";
        }

        if (TimeCount.TotalSeconds < 86400)
        {
            return $"{TimeCount.Hours}:{TimeCount.Minutes:00}:{TimeCount.Seconds:00}";
        }

        return $"{TimeCount.Days * 24 + TimeCount.Hours}:{TimeCount.Minutes:00}:{TimeCount.Seconds:00}";
    }

    public string GetTimeFull()
    {
        // Hours are always padded to two digits: 65 seconds gives "00:01:05".
        return $"{TimeCount.Days * 24 + TimeCount.Hours:00}:{TimeCount.Minutes:00}:{TimeCount.Seconds:00}";
    }

    #endregion

    #region PP Actions

    private void SaveCountDown()
    {
        // The moment is written with DateTime.ToString and read back with DateTime.Parse, both in
        // the current culture.
        PlayerPrefs.SetString(_lastTime, DateTime.Now.ToString());
        PlayerPrefs.SetInt(_countTime, (int)TimeCount.TotalSeconds);
    }

    private void RestoreCountDown()
    {
        var savedTime = GetTimeSaved();
        if (_isDebug) Debug.Log("Time save: " + savedTime);
        // A save time later than now, such as after the clock is set back, counts as zero time
        // passed.
        var passTime = DateTime.Now > savedTime ? DateTime.Now - savedTime : new TimeSpan();
        var countTime = PlayerPrefs.GetInt(_countTime);
        // Zero, which is also what is read when nothing was saved, is treated as a full MaxTime.
        if (countTime == 0)
        {
            countTime = MaxTime;
        }

        NumberTimeCount = 0;
        if (passTime.TotalSeconds > countTime)
        {
            if (!IsContinue)
            {
                Done = true;
                StopAllCoroutines();
                if (OnComplete != null) OnComplete();
                return;
            }

            NumberTimeCount = Mathf.FloorToInt(((float)passTime.TotalSeconds - countTime) / MaxTime) + 1;
            var timeReset = MaxTime * NumberTimeCount + countTime - passTime.TotalSeconds;
            TimeCount = TimeSpan.FromSeconds(timeReset);
            return;
        }

        TimeCount = TimeSpan.FromSeconds(countTime - passTime.TotalSeconds);
        // Caps the remaining time at MaxTime.
        if (TimeCount.TotalSeconds > MaxTime) TimeCount = TimeSpan.FromSeconds(MaxTime);
    }

    public DateTime GetTimeSaved()
    {
        var timeSaved = PlayerPrefs.GetString(_lastTime);
        // With no save time, now is used, so no time has passed.
        if (timeSaved == string.Empty) timeSaved = DateTime.Now.ToString();
        return DateTime.Parse(timeSaved);
    }

    private void LoadKeyPP()
    {
        // The keys depend only on the object name, so two timers with the same name share their
        // stored state.
        _lastTime = name + "l";
        _countTime = name + "c";
        _done = name + "d";
    }

    #endregion

    #region Remove

    private void RemoveAllAction()
    {
        OnTick = null;
        OnComplete = null;
        OnStateChanged = null;
        OnLoadDataComplete = null;
    }

    #endregion
}
