using System;
using System.Collections.Generic;
using Sydelio;
using Sydelio.Common;
using UnityEngine;

/// <summary>
/// The player: holds the ship children (one active, ordered like the ship list), the bullet level,
/// the super flag and the pickup effects. A hit kills the player unless a life is left.
/// </summary>
[RequireComponent(typeof(PlayerMovement))]
public class PlayerController : MonoBehaviour
{
    public static PlayerController Instance;

    public Transform DronePosition;
    [NonSerialized]
    public PlayerAttack CurPlayer;
    [NonSerialized]
    public bool IsSuper;
    [NonSerialized]
    public bool IsAlive;

    [SerializeField]
    private ParticleSystem _levelUpEffect;
    [SerializeField]
    private ParticleSystem _powerEffect;
    [SerializeField]
    private ParticleSystem _collectHalloweenEffect;
    [SerializeField]
    private ParticleSystem _changeShipEffect;
    [SerializeField]
    private ParticleSystem _dieEffect;
    [SerializeField]
    private float _immortalTime = 2f;
    [SerializeField]
    private Vector3 _startPosition = new Vector3(0, -3.5f, 0);

    private List<PlayerAttack> _players;
    private int _playerBulletLevel;
    private float _immortalEndTime;

    public int PlayerBulletLevel
    {
        get { return _playerBulletLevel; }
        set
        {
            _playerBulletLevel = value;
            if (CurPlayer) CurPlayer.BulletLevel = value;
        }
    }

    private void Awake()
    {
        Instance = this;
        // Ship i is the i-th PlayerAttack child, so child order must follow the ship list.
        _players = new List<PlayerAttack>(GetComponentsInChildren<PlayerAttack>(true));
        for (int i = 0; i < _players.Count; i++)
        {
            _players[i].PlayerIndex = i;
            _players[i].gameObject.SetActive(false);
        }
    }

    private void OnDestroy()
    {
        if (Instance == this) Instance = null;
    }

    /// <summary>
    /// Puts the player at the start with the ship chosen in GamePlayState, bullet level 0 and no super.
    /// </summary>
    public void StartGame()
    {
        gameObject.SetActive(true);
        IsAlive = true;
        IsSuper = false;
        _immortalEndTime = 0;
        transform.position = _startPosition;
        _playerBulletLevel = 0;
        ChangePlayer(Service<GamePlayState>.Instance.CurPlayerIndex);
    }

    public void StartAttack()
    {
        CurPlayer.StartAttack();
    }

    public void StopAttack()
    {
        IsSuper = false;
        if (CurPlayer) CurPlayer.StopAttack();
    }

    public void ChangePlayer(int id)
    {
        if (CurPlayer)
        {
            CurPlayer.StopAttack();
            CurPlayer.gameObject.SetActive(false);
        }
        CurPlayer = _players[id];
        CurPlayer.BulletLevel = _playerBulletLevel;
        CurPlayer.gameObject.SetActive(true);
    }

    public void SetSuper()
    {
        IsSuper = true;
    }

    /// <summary>
    /// A hit during the immortal time after a revive does nothing; otherwise a life is used if one
    /// is left, else the player dies and the game ends.
    /// </summary>
    public void HitPlayer()
    {
        if (!IsAlive || Time.time < _immortalEndTime) return;
        if (LifeCard.IsCanRevive())
        {
            LifeCard.UseLife();
            _immortalEndTime = Time.time + _immortalTime;
            return;
        }

        IsAlive = false;
        _dieEffect.Play();
        StopAttack();
        CurPlayer.gameObject.SetActive(false);
        GameController.Instance.EndGame(false);
    }

    public void ShowLevelUpEffect()
    {
        _levelUpEffect.Play();
    }

    public void ShowPowerEffect()
    {
        _powerEffect.Play();
    }

    public void ShowCollectHalloweenEffect()
    {
        _collectHalloweenEffect.Play();
    }

    public void ShowChangeShipEffect()
    {
        _changeShipEffect.Play();
    }
}
