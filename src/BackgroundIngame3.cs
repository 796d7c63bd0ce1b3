/*
 * Sends repeating waves of meteors along random paths. SetBg applies the speeds, takes a path-type
 * object as the meteor template, hides it and adds it to _meteors. MoveMeteor then fetches one to
 * three meteors through GameConfig.ItemPool, gives each a path, and schedules itself again through
 * WaitNextMeteor.
 */
using DG.Tweening;
using Sydelio;
using Sydelio.Common;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BackgroundIngame3 : BackgroundIngameWithPath
{
    [SerializeField] private BackgroundObject _meteor;
    [SerializeField] private List<BackgroundObject> _meteors;

    protected override void SetBg()
    {
        for (int i = 0; i < _layers.Count; i++)
        {
            _layers[i].AssignVariable(_layerInfors[i].Speed, _layerInfors[i].GameSpeed);
        }
        for (int i = 0; i < _objs.Count; i++)
        {
            _objs[i].SetSpeed(_objSpeed[i]);
            // If several objects use Path the last one wins; if none does, the serialized _meteor
            // stays.
            if (_objs[i].ObjMoveType == BackgroundObject.MoveType.Path)
            {
                _meteor = _objs[i];
            }
        }
        _meteors.Add(_meteor);
        _meteor.gameObject.SetActive(false);
        MoveMeteor();
    }
    private void MoveMeteor()
    {
        var quantity = Random.Range(1, 4);
        for(int i = 0; i < quantity; i++)
        {
            var temp = GameConfig.Instance.ItemPool<BackgroundObject>(_meteor, _meteors, transform);
            // Speeds spread 0.75 either way around the template's speed, which was just set from
            // _objSpeed: a speed of 3 gives 2.25 to 3.75.
            float speedRandom = Random.Range(_meteor.Speed - 0.75f, _meteor.Speed + 0.75f);
            SetPath(temp.transform, speedRandom);
        }
        StartCoroutine(WaitNextMeteor(5));
    }

    protected override void SetPath(Transform ship, float speed)
    {
        bool IsFlip = Random.value > 0.5f;
        var pathIndex = Random.Range(0, _pathId.Count);
        var pathRandom = Sydelio.Common.Singleton<PathManager>.Instance.Paths[_pathId[pathIndex]];
        // Shifts the whole path vertically by up to 3 units, so meteors sharing a path follow
        // different lines.
        var delta = Random.Range(-3, 3f);
        List<Vector3> pos = new List<Vector3>();

        if(IsFlip)
        {
            pathRandom.FlipXPositions.ForEach(point =>
            {
                pos.Add(point + new Vector3(0, delta, 0));
            });
        }
        else
        {
            pathRandom.Positions.ForEach(point =>
            {
                pos.Add(point + new Vector3(0, delta, 0));
            });
        }

        ship.position = pos[0];
        ship.DOPath(pos.ToArray(), speed).SetSpeedBased().SetEase(Ease.Linear).SetLookAt(0.1f).OnComplete(() =>
        {
            // Meteors are hidden at the end of their path rather than looped.
            ship.gameObject.SetActive(false);
        });
    }

    private IEnumerator WaitNextMeteor(float time)
    {
        yield return Yielders.Get(time);

        MoveMeteor();
    }
}
