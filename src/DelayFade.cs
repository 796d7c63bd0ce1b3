/*
 * Each time the object is enabled, sets its sprite to opaque white and fades it out after a delay;
 * disabling kills the fade.
 */
using DG.Tweening;
using UnityEngine;

public class DelayFade : MonoBehaviour
{
    [SerializeField] private float _delayTime = 5f;
    [SerializeField] private float _fadeDuration = 0.3f;

    private SpriteRenderer _render;
    private Tween _t;

    private void Awake()
    {
        _render = GetComponent<SpriteRenderer>();
    }

    private void OnEnable()
    {
        // The reset is needed because a fade from an earlier enable leaves alpha at zero.
        _render.color = Color.white;
        _t = _render.DOFade(0, _fadeDuration).SetDelay(_delayTime);
    }

    private void OnDisable()
    {
        _t?.Kill();
    }
}
