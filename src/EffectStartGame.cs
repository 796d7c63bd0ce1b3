/*
 * Plays the cloud particle systems when the game starts and stops them when an attack starts or
 * the game stops. Listeners are added in Awake and removed in OnDestroy.
 */
using Sydelio.Common;
using UnityEngine;

public class EffectStartGame : MonoBehaviour
{

    [SerializeField] ParticleSystem _spear = null;
    [SerializeField] ParticleSystem[] _clounds = null;

    void Awake()
    {
        EventDispatcher.AddListener<GameEvent.OnStartAttack>(StopCloundEffect);
        EventDispatcher.AddListener<GameEvent.OnStopGame>(StopCloundEffect);
        EventDispatcher.AddListener<GameEvent.OnStartGame>(StartCloundEffect);
    }

    private void OnDestroy()
    {
        // Each removal mirrors a registration in Awake, so a destroyed object is no longer called
        // when these events fire.
        EventDispatcher.RemoveListener<GameEvent.OnStartAttack>(StopCloundEffect);
        EventDispatcher.RemoveListener<GameEvent.OnStopGame>(StopCloundEffect);
        EventDispatcher.RemoveListener<GameEvent.OnStartGame>(StartCloundEffect);
    }

    void StartCloundEffect()
    {
        for (int i = 0; i < _clounds.Length; i++)
        {
            _clounds[i].Play();
        }
    }

    void StopCloundEffect()
    {

        for (int i = 0; i < _clounds.Length; i++)
        {
            // Stop with no arguments stops emitting but lets particles already alive finish their
            // lifetime.
            _clounds[i].Stop();
        }

    }
}
