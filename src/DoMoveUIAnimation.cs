/*
 * Snaps the RectTransform to _originAnchorPos and tweens its anchored position to _targetAnchorPos
 * over _duration with the chosen easing. This runs on Awake and on each enable, as the two flags
 * allow. With both flags set, the first activation runs DoMove twice, because Awake comes before
 * OnEnable.
 */
using UnityEngine;
using DG.Tweening;
using Sydelio.Common;

public class DoMoveUIAnimation : MonoBehaviour
{
    [SerializeField] private bool _playOnAwake = true;
    [SerializeField] private bool _playOnEnable = true;
    [SerializeField] private float _duration = 1f;
    [SerializeField] private Ease _kindOfEasing = Ease.Linear;

    public Vector3 _targetAnchorPos, _originAnchorPos;
    [HideInInspector] public Vector3 _targetPos, _originPos;

    public RectTransform _rectTrans;

    private void Awake()
    {
        _rectTrans = GetComponent<RectTransform>();
        if(_playOnAwake)
            DoMove();
    }
    private void OnEnable()
    {
        if(_playOnEnable)
            DoMove();
    }

    public void DoMove()
    {
        if(_rectTrans == null)
        {
            Logs.LogError("Null RectTransform");
            return;
        }

        _rectTrans.anchoredPosition = _originAnchorPos;
        _rectTrans.DOAnchorPos(_targetAnchorPos, _duration).SetEase(_kindOfEasing);
    }
}
