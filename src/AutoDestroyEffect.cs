/*
 * On each enable, waits on what Yielders.Get returns for LiveTime, then returns this object's
 * transform to the EffectPool pool.
 */
using System.Collections;
using UnityEngine;
using Sydelio.Common;

public class AutoDestroyEffect : MonoBehaviour
{
    [SerializeField]
    private float LiveTime = 1f;

    private float _startTime;

    private void OnEnable()
    {
        StartCoroutine(ShutDown());
    }

    private IEnumerator ShutDown()
    {
        yield return Yielders.Get(LiveTime);
        Singleton<EffectPool>.Instance.Pool.Despawn(transform);
    }
}
