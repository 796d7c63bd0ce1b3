/*
 * Holds sound settings, an in-game status banner and cloud save. StatusController listens to wave
 * events and plays Spine status animations after a short delay. ServerController logs in with the
 * device ID and saves or restores player and aircraft data under one backend key.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Sydelio.Common;
using Sydelio;
using DG.Tweening;

[System.Serializable]
public class SoundInfor
{
    public AudioClip Clip;

    [Range(0, 1)]
    public float Volume = 1;
}

public class StatusController : Singleton<StatusController>
{
    [SerializeField]
    Spine.Unity.SkeletonAnimation _ani;
    [Spine.Unity.SpineAnimation]
    [SerializeField]
    public List<string> _aniNames;
    [Spine.Unity.SpineAnimation]
    [SerializeField]
    public string _warningBoss;
    private void Start()
    {
        _ani.gameObject.SetActive(false);
        // These listeners are removed again in OnDestroy. The animation stays hidden until a
        // status plays.
        EventDispatcher.AddListener<GameEvent.OnEndWave>(OnEndWave);
        EventDispatcher.AddListener<GameEvent.OnStopGame>(OnStopGame);
        EventDispatcher.AddListener<GameEvent.OnStartWave>(OnStartWave);
    }
    public override void OnAwake()
    {
    }


    protected override void OnDestroy()
    {
        base.OnDestroy();
        // A status still waiting to show is dropped with the object.
        this.DOKill();
        EventDispatcher.RemoveListener<GameEvent.OnEndWave>(OnEndWave);
        EventDispatcher.RemoveListener<GameEvent.OnStopGame>(OnStopGame);
        EventDispatcher.RemoveListener<GameEvent.OnStartWave>(OnStartWave);
    }

    void OnStopGame()
    {
        // A status still waiting to show is dropped, so it can't come back after the stop.
        this.DOKill();
        _ani.gameObject.SetActive(false);
    }

    void OnEndWave(GameEvent.OnEndWave eventParam)
    {
        ViewRandomStatus();
    }

    [ContextMenu("start")]
    void Init()
    {
        // Editor command that fills _aniNames with every animation in the skeleton;
        // ViewRandomStatus then picks from this list.
        _aniNames = _ani.Skeleton.data.animations.Select(s => s.Name).ToList();
    }

    public void ViewStatus(string animationName)
    {
        // Waits 0.8 seconds before showing. Tagging the tween with this is what lets DOKill cancel
        // it.
        DOVirtual.DelayedCall(0.8f, () =>
        {
            _ani.gameObject.SetActive(true);
            _ani.state.SetAnimation(0, animationName, false);
        }).SetTarget(this);
    }

    public void ViewRandomStatus()
    {
        // The int overload of Random.Range excludes its upper bound, so the index runs from 0 to
        // Count - 1.
        ViewStatus(_aniNames[Random.Range(0, _aniNames.Count)]);
    }

    public void ViewWarnningStatus()
    {
        ViewStatus(_warningBoss);
    }

    private void OnStartWave(GameEvent.OnStartWave eventParam)
    {

        // The boss warning shows only when a boss wave starts in a mode other than Boss mode.
        if (eventParam.modePlay != ModePlay.Boss && eventParam.waveType == WaveType.Boss)
        {
            ViewWarnningStatus();
        }
    }

    public void OnEndAnimation()
    {
        _ani.gameObject.SetActive(false);
    }
}

public class ServerController : MonoBehaviour
{
    public static ServerController Instance;

    private Sydelio.SydelioBackend _server;
    private string _googleID;
    void Awake()
    {
        // Keeps the first ServerController that wakes; later ones leave Instance unchanged.
        if (!Instance)
        {
            Instance = this;
        }
    }
    public async void ButtonSave()
    {
        LoadingPage.Instance.OnLoading();
        // The overlay is hidden also when the server fails; the failure is still thrown.
        try
        {
            _server = SydelioBackend.getInstance();
            _server.Connect();
            // Connects and logs in with the device ID on every press, before any data is sent.
            await _server.LoginWithDeviceUID();
            PlayerServerInfo data = new PlayerServerInfo();
            // Player info and aircraft data each write their own part into the same
            // PlayerServerInfo.
            MonoService<GameData>.Instance.PlayerInfo.BackupOnline(ref data);
            MonoService<GameData>.Instance.CurrentAircraftData.BackupDataOnline(ref data);
            // Stored under a fixed key that ButtonLoad reads back. Anyone may read it, but only
            // the owner may write it.
            await _server.SetPrefObject("SpaceShooterPlayerData", data, ReadPermission.PublicRead, WritePermession.OwnerWrite);
        }
        finally
        {
            LoadingPage.Instance.OnHideLoadingCompleted();
        }
    }
    public async void ButtonLoad()
    {
        LoadingPage.Instance.OnLoading();
        try
        {
            _server = SydelioBackend.getInstance();
            _server.Connect();
            await _server.LoginWithDeviceUID();
            PlayerServerInfo storageObject = await _server.GetPrefObject<PlayerServerInfo>("SpaceShooterPlayerData");
            Debug.Log(storageObject.ToString());
            // Player info is restored before ships and drones, and both come from the same fetched
            // object.
            MonoService<GameData>.Instance.PlayerInfo.RestoreOnline(storageObject);
            MonoService<GameData>.Instance.CurrentAircraftData.RestoreOnline(storageObject.Ships, storageObject.Drones);
        }
        finally
        {
            LoadingPage.Instance.OnHideLoadingCompleted();
        }
    }


}
