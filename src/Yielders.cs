using System.Collections.Generic;
using UnityEngine;

public static class Yielders
{
    /// <summary>
    /// Caches one WaitForSeconds per duration to avoid allocating on every yield. Entries are never
    /// removed, and float keys must match exactly, so 0.1f and 0.1000001f are separate entries.
    /// </summary>
    private static readonly Dictionary<float, WaitForSeconds> TimeInterval = new Dictionary<float, WaitForSeconds>(100);

    /// <summary>
    /// Yields execution until the end of the current frame.
    /// </summary>
    /// <example>
    /// Use this when a coroutine needs to wait until the end of a frame.
    /// <code>
    /// private IEnumerator Start()
    /// {
    ///     yield return Yielders.EndOfFrame;
    ///
    ///     // A Code Snippet That Should Be Run At The End Of The Frame
    /// }
    /// </code>
    /// </example>
    public static readonly WaitForEndOfFrame EndOfFrame = new WaitForEndOfFrame();

    /// <summary>
    /// Yields execution until the next fixed update.
    /// </summary>
    /// <example>
    /// Use this when a coroutine needs to wait until the next fixed update.
    /// <code>
    /// private IEnumerator Start() 
    /// {
    ///     while(true)
    ///     {
    ///          yield return Yielders.FixedUpdate;
    ///
    ///          // A Code Snippet That Should Be Run Every Fixed Update
    ///     }
    /// }
    /// </code>
    /// </example>
    public static readonly WaitForFixedUpdate FixedUpdate = new WaitForFixedUpdate();

    /// <summary>
    /// WaitForSeconds follows Time.timeScale. The cache is a plain Dictionary, so call this only
    /// from the main thread.
    /// </summary>
    public static WaitForSeconds Get(float seconds)
    {
        if (!TimeInterval.TryGetValue(seconds, out var wfs))
        {
            wfs = new WaitForSeconds(seconds);
            TimeInterval.Add(seconds, wfs);
        }

        return wfs;
    }
}
