/*
 * Each enable records the start time and clears the stop flag. Update stops every ParticleSystem
 * on this object and its descendants once LiveTime seconds have passed. It then returns the object
 * to the EffectPool pool once _delayRemoveTime + 1 seconds have passed, both times measured from
 * the enable.
 */
using Sydelio.Common;
using UnityEngine;

public class AutoDestroyEffect2 : MonoBehaviour
{
    [SerializeField]
    private float LiveTime = 1f;
    [SerializeField]
    private float _delayRemoveTime = 2f;

    private float startTime;
    private bool _isStop;

    private void OnEnable()
    {
        startTime = Time.time;
        _isStop = false;
    }
    private void Update()
    {
        if (_isStop)
        {
            // The delay is measured from the enable, not from the stop: with the defaults 1 and 2,
            // particles stop at 1 s and the despawn comes at 3 s.
            if (Time.time - startTime >= _delayRemoveTime + 1)
                Singleton<EffectPool>.Instance.Pool.Despawn(transform);
        }
        else
        {
            if (Time.time - startTime >= LiveTime)
            {
                StopEffect(transform);
                _isStop = true;
            }
        }
    }
    /// <summary>
    /// Walks the hierarchy depth-first, so nested particle systems stop too.
    /// </summary>
    private void StopEffect(Transform t)
    {
        var p = t.GetComponent<ParticleSystem>();
        if (p != null)
            p.Stop();
        foreach (Transform child in t)
        {
            StopEffect(child);
        }
    }
}
