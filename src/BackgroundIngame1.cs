/*
 * Loops each path-type object forever. A random path from _pathId, mirrored on X about half the
 * time, is tweened at speed units per second with the object facing ahead, and on completion
 * WaitNextPath starts another with a time of 2.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

public class BackgroundIngame1 : BackgroundIngameWithPath
{
    protected override void SetPath(Transform ship, float speed)
    {
        bool IsFlip = Random.value > 0.5f;
        var pathIndex = Random.Range(0, _pathId.Count);
        var posArr = IsFlip ? Sydelio.Common.Singleton<PathManager>.Instance.Paths[_pathId[pathIndex]].FlipXPositions
            : Sydelio.Common.Singleton<PathManager>.Instance.Paths[_pathId[pathIndex]].Positions;

        List<Vector3> pos = new List<Vector3>(posArr);
        ship.position = pos[0];
        ship.DOPath(pos.ToArray(), speed).SetSpeedBased().SetEase(Ease.Linear).SetLookAt(0.1f).OnComplete(() =>
        {
            StartCoroutine(WaitNextPath(ship, speed, 2));
        });
    }

    void OnDisable()
    {
        // Cancels a pending path restart while disabled.
        StopAllCoroutines();
    }
}
