using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Sydelio;
using Sydelio.Common;
using UnityEngine;

/// <summary>
/// Runs a play session: applies the chosen ship, drone and item, plays the level's waves in order
/// (endless modes repeat their levels) and ends the game when the waves are done or the player
/// dies. The session's steps are told to the rest of the game through GameEvent.
/// </summary>
public class GameController : MonoBehaviour
{
    public static GameController Instance;

    private bool _isPlaying;

    [SerializeField]
    private PlayerController _player;
    [SerializeField]
    private float _timeStartAttack = 2f;
    [SerializeField]
    private float _timeBetweenWaves = 1.5f;
    [SerializeField]
    private float _timeWarning = 1f;
    [Header("Formation")]
    [SerializeField]
    private float _slotWidth = 0.75f;
    [SerializeField]
    private float _slotHeight = 0.7f;
    [SerializeField]
    private float _slotTop = 4f;
    [SerializeField]
    private float _spawnY = 7f;

    private readonly List<Transform> _waveObjects = new List<Transform>();

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Starts a session; -2 keeps the player's current ship or drone. No start item is used yet.
    /// </summary>
    public void StartGame(int ship, int drone, int item)
    {
        var state = Service<GamePlayState>.Instance;
        var playerInfo = MonoService<GameData>.Instance.PlayerInfo;
        state.CurPlayerIndex = ship != -2 ? ship : playerInfo.IndexShip;
        state.CurDroneIndex = drone != -2 ? drone : playerInfo.IndexDrone;
        state.InGameScore = 0;
        LogEvent.LogLevelPlay(state.ModePlay, state.CurrentLevelSelect + 1, state.CurPlayerIndex, state.CurDroneIndex, item);

        StopAllCoroutines();
        _isPlaying = true;
        _player.StartGame();
        UIManager.Instance.GamePage.ShowPage();
        EventDispatcher.Dispatch(new GameEvent.OnStartGame { droneId = drone });
        StartCoroutine(PlayGame());
    }

    /// <summary>
    /// Ends the session once: a won level opens the next one and completes today's challenges on
    /// it, the player stops, the pools are cleared, OnStopGame is sent and the page the game was
    /// started from comes back with the top bar.
    /// </summary>
    public void EndGame(bool isWin)
    {
        if (!_isPlaying) return;
        _isPlaying = false;
        var state = Service<GamePlayState>.Instance;
        var data = MonoService<GameData>.Instance;
        LogEvent.FinishLevel(state.ModePlay, state.CurrentLevelSelect + 1, isWin);
        if (isWin && state.ModePlay == ModePlay.Normal)
        {
            data.DailyChallengeSaver.LevelWon(state.CurrentLevelSelect + 1, data.DailyChallengeData, data.Inventory);
            if (state.CurrentLevelSelect == data.PlayerInfo.CurrentLevel)
            {
                data.PlayerInfo.CurrentLevel++;
                data.PlayerInfo.SaveData();
            }
        }
        StopAllCoroutines();
        _player.StopAttack();
        Singleton<EnemyPool>.Instance.Pool.DespawnAll();
        Singleton<EnemyBulletPool>.Instance.Pool.DespawnAll();
        Singleton<BulletPool>.Instance.Pool.DespawnAll();
        Singleton<DroneBulletPool>.Instance.Pool.DespawnAll();
        Singleton<ItemPool>.Instance.Pool.DespawnAll();
        EventDispatcher.Dispatch(new GameEvent.OnStopGame());
        UIManager.Instance.GamePage.HideToBackToPrePage();
        UIManager.Instance.TopBarController.gameObject.SetActive(true);
    }

    private IEnumerator PlayGame()
    {
        yield return new WaitForSeconds(_timeStartAttack);
        EventDispatcher.Dispatch(new GameEvent.OnStartAttack());
        _player.StartAttack();

        var modePlay = Service<GamePlayState>.Instance.ModePlay;
        if (modePlay == ModePlay.Endless || modePlay == ModePlay.Halloween)
        {
            // Endless modes play their levels over and over until the player dies.
            var levels = Service<EndlessLevelService>.Instance.Levels;
            for (int i = 0; levels.Count > 0; i = (i + 1) % levels.Count)
            {
                yield return PlayWaves(levels[i]);
            }
        }
        else
        {
            int levelId = Service<GamePlayState>.Instance.CurrentLevelSelect;
            yield return PlayWaves(Service<LevelService>.Instance.GetById(levelId));
            EndGame(true);
        }
    }

    private IEnumerator PlayWaves(LevelData level)
    {
        foreach (var wave in level.Waves)
        {
            EventDispatcher.Dispatch(new GameEvent.OnStartWave
            {
                modePlay = Service<GamePlayState>.Instance.ModePlay,
                waveType = wave.WaveType
            });
            if (wave.UseWarning && wave.WarningPositions != null)
            {
                foreach (var position in wave.WarningPositions)
                {
                    Singleton<EffectPool>.Instance.ShowWarningWave(position);
                }
                yield return new WaitForSeconds(_timeWarning);
            }

            _waveObjects.Clear();
            SpawnEnemies(wave);
            yield return SpawnRocks(wave.Rock);
            // A wave ends when everything it spawned has left the pool, killed or flown off.
            yield return new WaitUntil(() => _waveObjects.TrueForAll(t => !t.gameObject.activeInHierarchy));
            EventDispatcher.Dispatch(new GameEvent.OnEndWave());
            yield return new WaitForSeconds(_timeBetweenWaves);
        }
        // A level without waves still takes a frame, so endless modes never loop within one frame.
        yield return null;
    }

    /// <summary>
    /// Spawns the wave's grid: cell (row, column) holds an enemy id (-1 is empty) and the id of the
    /// path it comes in along. A boss wave spawns bosses by the same ids.
    /// </summary>
    private void SpawnEnemies(WaveData wave)
    {
        var isBossWave = wave.WaveType == WaveType.Boss;
        for (int row = 0; row < wave.Enemies.Count; row++)
        {
            var cells = wave.Enemies[row].Rows;
            for (int column = 0; column < cells.Count; column++)
            {
                var cell = cells[column];
                if (cell.EnemyId < 0) continue;

                var slot = new Vector3((column - (cells.Count - 1) / 2f) * _slotWidth, _slotTop - row * _slotHeight);
                Transform enemy;
                if (isBossWave)
                {
                    enemy = Singleton<EnemyPool>.Instance.SpawnBoss(cell.EnemyId);
                    var boss = enemy.GetComponent<Boss>();
                    boss.AssignBossData(MonoService<GameData>.Instance.BossInformation.GetById(cell.EnemyId));
                    // Boss.OnEnable already set the health from EnemiesData.
                    boss.BossWave = wave;
                    ScaleHp(boss.EnemyBase, wave.Hp);
                    MoveIn(enemy, wave, slot, cell.PathId, boss.StartAttack);
                }
                else
                {
                    enemy = Singleton<EnemyPool>.Instance.SpawnEnemy(cell.EnemyId);
                    var enemyBase = enemy.GetComponent<EnemyBase>();
                    enemyBase.InitHp(MonoService<GameData>.Instance.EnemiesData.Datas[enemyBase.Index]);
                    ScaleHp(enemyBase, wave.Hp);
                    // NoDam waves keep their enemies safe until they reach their slots.
                    enemyBase.NoDam = wave.NoDam;
                    MoveIn(enemy, wave, slot, cell.PathId, () => enemyBase.NoDam = false);
                }
                _waveObjects.Add(enemy);
            }
        }
    }

    private void ScaleHp(EnemyBase enemyBase, float hpScale)
    {
        enemyBase.Hp *= hpScale;
        enemyBase.CurHp = enemyBase.Hp;
    }

    /// <summary>
    /// Flies the object along its path (or straight down from above the view when the path id is
    /// unknown) to its slot, in the wave's TimeMove with the wave's ease.
    /// </summary>
    private void MoveIn(Transform target, WaveData wave, Vector3 slot, int pathId, TweenCallback onArrive)
    {
        var points = new List<Vector3>();
        if (pathId < wave.Paths.Count)
        {
            points.AddRange(wave.Paths[pathId].Positions);
        }
        if (points.Count == 0)
        {
            points.Add(new Vector3(slot.x, _spawnY));
        }
        target.position = points[0];
        points.Add(slot);
        target.DOPath(points.ToArray(), wave.TimeMove, PathType.CatmullRom).SetEase(wave.Ease).OnComplete(onArrive);
    }

    /// <summary>
    /// Sends the wave's rocks from StartPosition to EndPosition (each shifted by the same random x
    /// within Range) at Speed, spread over Duration; a rock that gets through leaves the pool.
    /// </summary>
    private IEnumerator SpawnRocks(RockData rock)
    {
        var types = new List<EnemyPool.RockType>();
        for (int i = 0; i < rock.NumSmall; i++) types.Add(EnemyPool.RockType.Small);
        for (int i = 0; i < rock.NumNormal; i++) types.Add(EnemyPool.RockType.Normal);
        for (int i = 0; i < rock.NumBig; i++) types.Add(EnemyPool.RockType.Big);
        if (types.Count == 0) yield break;

        var interval = Yielders.Get(rock.Duration / types.Count);
        foreach (var type in types)
        {
            var rockTrans = Singleton<EnemyPool>.Instance.SpawnRandomRock(type);
            var enemyBase = rockTrans.GetComponent<EnemyBase>();
            if (enemyBase)
            {
                enemyBase.InitHp(MonoService<GameData>.Instance.EnemiesData.Datas[enemyBase.Index]);
            }
            var offset = Vector3.right * Random.Range(-rock.Range, rock.Range);
            var start = rock.StartPosition + offset;
            var end = rock.EndPosition + offset;
            rockTrans.position = start;
            rockTrans.DOMove(end, (end - start).magnitude / rock.Speed).SetEase(Ease.Linear).OnComplete(() =>
            {
                Singleton<EnemyPool>.Instance.Pool.Despawn(rockTrans);
            });
            _waveObjects.Add(rockTrans);
            yield return interval;
        }
    }
}
