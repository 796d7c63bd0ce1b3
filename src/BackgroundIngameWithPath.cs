/*
 * Adds path movement to BackgroundIngame. SetBg applies the same speeds, then hands each Path-type
 * object and its speed to SetPath, which is empty here and filled in by subclasses.
 */
using DG.Tweening;
using Sydelio.Common;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BackgroundIngameWithPath : BackgroundIngame
{
    [SerializeField] protected List<int> _pathId;
    protected override void SetBg()
    {
        for (int i = 0; i < _layers.Count; i++)
        {
            _layers[i].AssignVariable(_layerInfors[i].Speed, _layerInfors[i].GameSpeed);
        }
        for (int i = 0; i < _objs.Count; i++)
        {
            _objs[i].SetSpeed(_objSpeed[i]);
            if (_objs[i].ObjMoveType == BackgroundObject.MoveType.Path)
            {
                SetPath(_objs[i].transform, _objSpeed[i]);
            }
        }
    }

    protected virtual void SetPath(Transform ship, float speed) { }

    /// <summary>
    /// Calls SetPath again after yielding Yielders.Get(time), so a subclass can restart a path
    /// after a pause.
    /// </summary>
    protected virtual IEnumerator WaitNextPath(Transform ship, float speed, float time)
    {
        yield return Yielders.Get(time);

        SetPath(ship, speed);
    }

    void OnDisable()
    {
        StopAllCoroutines();
    }
}
