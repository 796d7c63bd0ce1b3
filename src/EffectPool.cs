/*
 * A pool for effects. ShowWarningWave spawns the warning-wave prefab and moves its x to the left
 * or right camera edge by the sign of the requested x, keeping y and z.
 */
using Sydelio;
using Sydelio.Common;
using SpaceShooter;
using UnityEngine;

public class EffectPool : SpaceShooter.BasePool<EffectPool>
{
    [SerializeField]
    private GameObject warningWavePrefab;

    public Transform ShowWarningWave(Vector3 position)
    {
        var warningWave = Pool.Spawn(warningWavePrefab).transform;
        var width = Service<CameraService>.Instance.GetWidth();
        // An x of exactly 0 goes to the right edge; GetWidth is half the orthographic view width,
        // so ±width is an edge when the camera sits at x 0.
        if (position.x < 0)
        {
            position.x = -width;
        }
        else
        {
            position.x = width;
        }
        warningWave.position = position;
        return warningWave;
    }
}
