using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Button that plays a short press animation when it is clicked.
/// </summary>
public class ButtonAnimation : Button
{
    [SerializeField] private float _pressScale = 0.9f;
    [SerializeField] private float _pressDuration = 0.1f;

    public override void OnPointerClick(PointerEventData eventData)
    {
        if (isActiveAndEnabled && interactable)
        {
            transform.localScale = Vector3.one * _pressScale;
            transform.DOScale(Vector3.one, _pressDuration).SetUpdate(true);
        }
        base.OnPointerClick(eventData);
    }
}
