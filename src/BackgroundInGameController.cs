/*
 * Spawns one background prefab as a child of this object when a game starts, chosen by the play
 * mode read from the shared GamePlayState service: the boss prefab for Boss, a level-grouped
 * prefab for Normal, and the origin prefab for any other mode. The handlers are registered in
 * Awake and removed in OnDestroy.
 */
using UnityEngine;
using Sydelio;
using Sydelio.Common;

public class BackgroundInGameController : MonoBehaviour
{
    #region const
    /// <summary>
    /// Not used.
    /// </summary>
    private const float PosZFixed = 30.4f;
    #endregion
    [SerializeField]
    private GameObject[] _allBg;
    [SerializeField]
    private GameObject _bbBg;
    [SerializeField]
    private GameObject _originBg;

    private void Awake()
    {
        EventDispatcher.AddListener<GameEvent.OnStartGame>(OnStartGame);
        EventDispatcher.AddListener<GameEvent.OnStopGame>(OnStopGame);
    }
    private void OnStopGame(GameEvent.OnStopGame eventParam)
    {

    }
    private void OnStartGame(GameEvent.OnStartGame eventParam)
    {
        switch (Service<GamePlayState>.Instance.ModePlay)
        {
            case ModePlay.Boss:
                Instantiate(_bbBg, transform);
                break;
            case ModePlay.Normal:
                LoadBg();
                break;
            default:
                Instantiate(_originBg, transform);
                break;
        }
    }

    void LoadBg()
    {
        // Levels share backgrounds in groups of six. CurrentLevelSelect 5 gives level 6, and 6 % 6
        // == 0 gives index 0. CurrentLevelSelect 6 gives level 7 and index 1. _allBg needs one
        // entry per started group of six.
        var level = Service<GamePlayState>.Instance.CurrentLevelSelect + 1;
        var ArrayLevelIndex = level % 6 == 0 ? level / 6 - 1 : level / 6;
        Instantiate(_allBg[ArrayLevelIndex], transform);
    }

    private void OnDestroy()
    {
        EventDispatcher.RemoveListener<GameEvent.OnStartGame>(OnStartGame);
        EventDispatcher.RemoveListener<GameEvent.OnStopGame>(OnStopGame);
    }
}
