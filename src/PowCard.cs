/*
 * Shows a card effect that grows in and spins its rings; once ActivePow is called, it bursts a
 * damage area and then hides itself. SetData must run before the object is enabled, because
 * OnEnable reads the size it computes. ActivePow then runs two seconds of tweens and deactivates
 * the whole object.
 */
using DG.Tweening;
using DG.Tweening.Core;
using System.Collections.Generic;
using UnityEngine;

public class PowCard : MonoBehaviour
{
    private const float BaseSize = 450;

    [SerializeField] private Transform[] _circles;
    [SerializeField] private SpriteRenderer[] _renderers;
    [SerializeField] private float[] _speed;
    [SerializeField] private List<float> _currentData;
    [SerializeField] private PowCardDealDamage _mainPositionDamage;
    
    Vector3 angle;
    private float _maximumSize;

    private void OnEnable()
    {
        // The rings fade from transparent to 0.3 alpha over one second while the card scales up
        // from zero.
        DOTween.To(delegate (float alpha) {
            for (int index = 0; index < _renderers.Length; index++)
            {
                var tempColor = _renderers[index].color;
                tempColor.a = alpha;
                _renderers[index].color = tempColor;
            }
        }, 0.0f, 0.3f, 1.0f);

        _mainPositionDamage.transform.localScale = Vector3.zero;
        transform.localScale = Vector3.zero;
        transform.DOScale(_maximumSize * Vector3.one, 1.0f);
    }

    void Update()
    {
        var deltaTime = Time.deltaTime;
        // The loop is bounded by both arrays, so a ring without a speed entry stays still. Speeds
        // are in degrees per second around z.
        for (int i = 0; i < _circles.Length && i < _speed.Length; i++)
        {
            angle = _circles[i].eulerAngles;
            angle.z += deltaTime * _speed[i];
            _circles[i].eulerAngles = angle;
        }
    }

    public void SetData(List<float> data)
    {
        _currentData = data;
        _mainPositionDamage.SetDamage(data[0]);
        // Element 0 is the damage and element 2 the size, where 450 maps to scale 1, so 900 gives
        // scale 2. The data needs at least three entries.
        _maximumSize = data[2] / BaseSize;
    }

    public void ActivePow()
    {
        _mainPositionDamage.gameObject.SetActive(true);
        _mainPositionDamage.transform.localScale = Vector3.zero;
        _mainPositionDamage.transform.DOScale(2.0f * Vector3.one, 0.3f);
        var spriteMain = _mainPositionDamage.GetComponent<SpriteRenderer>();

        DOTween.To(delegate (float alpha) {
            var tempColor = spriteMain.color;
            tempColor.a = alpha;
            spriteMain.color = tempColor;

            for (int index = 0; index < _renderers.Length; index++)
            {
                var tempColor2 = _renderers[index].color;
                // The rings fade out as the main sprite fades in, starting from the 0.3 alpha they
                // reached in OnEnable.
                tempColor2.a = 0.3f - alpha;
                _renderers[index].color = tempColor2;
            }
        }, 0.0f, 1.0f, 1.0f).OnComplete(delegate {
            DOTween.To(delegate (float alpha) {
                var tempColor = spriteMain.color;
                tempColor.a = alpha;
                spriteMain.color = tempColor;
            }, 1.0f, 0.0f, 1.0f).OnComplete(delegate {
                gameObject.SetActive(false);
            });
        });
    }
}
