/*
 * Moves a coin pickup in two stages. InitCoin places the coin and tweens it by a random offset.
 * When that tween ends, Update pulls the coin toward the player each frame and returns it to the
 * item pool once it is close.
 */
using Sydelio.Common;
using UnityEngine;
using DG.Tweening;

public class Coin : MonoBehaviour {

    Transform _playerTransform;
    Transform _transform;
    bool _isMovingToPlayer;

    [SerializeField] float _lerpSpeed = 10f;

    private void Awake() {
        _transform = transform;
    }

    private void Update() {
        if (_isMovingToPlayer) {
            // Each frame covers a deltaTime-scaled share of the remaining gap, for example about a
            // sixth at 60 fps with speed 10, so the coin slows as it closes in and the 0.5 check
            // ends the chase.
            _transform.position = Vector3.Lerp(_transform.position, _playerTransform.position, Time.deltaTime * _lerpSpeed);
            // The check uses 2D distance, so any difference in z is ignored.
            if (Vector2.Distance(_transform.position, _playerTransform.position) < 0.5f) {
                Singleton<ItemPool>.Instance.Pool.Despawn(_transform);
            }
        }
    }

    public void InitCoin(Transform player, Vector3 spawnPosition, Vector3 targetMove) {
        _transform.position = spawnPosition;
        _playerTransform = player;

        // SetRelative makes targetMove an offset from spawnPosition, and the duration is picked
        // between 0.5 and 1 second.
        _transform.DOMove(targetMove, Random.Range(0.5f, 1f)).SetRelative().OnComplete(() => {
            _isMovingToPlayer = true;

            // Effect coin to UI
            Transform eff = Singleton<EffectPool>.Instance.Pool.Spawn(GameConfig.Instance.GetCoinEffects)
                .transform;
            eff.position = PlayerController.Instance.transform.position;

        });
        // This runs as soon as the tween starts, so Update leaves the coin alone until OnComplete
        // sets the flag.
        _isMovingToPlayer = false;
    }

    private void OnDisable() {
        // This kills a pending move tween, so its OnComplete cannot mark a disabled coin as moving
        // or spawn the effect later.
        _transform.DOKill();
    }
}
