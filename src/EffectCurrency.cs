using DG.Tweening;
using Sydelio.Common;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Flies currency icons from where a reward was earned to its counter on the top bar.
/// </summary>
public class EffectCurrency : Singleton<EffectCurrency>
{
    [SerializeField] private Image _coinIcon;
    [SerializeField] private Image _gemIcon;
    [SerializeField] private Image _fuelIcon;
    [SerializeField] private Transform _coinTarget;
    [SerializeField] private Transform _gemTarget;
    [SerializeField] private Transform _fuelTarget;
    [SerializeField] private int _maxIcon = 10;
    [SerializeField] private float _duration = 0.6f;
    [SerializeField] private float _delayPerIcon = 0.05f;

    /// <summary>
    /// One icon per unit, at most _maxIcon, cloned from the hidden template of the currency; only
    /// coin, gem and fuel have a counter to fly to.
    /// </summary>
    public void IconFlow(Vector3 position, int number, TypeReward type)
    {
        Image icon;
        Transform target;
        switch (type)
        {
            case TypeReward.Coin:
                icon = _coinIcon;
                target = _coinTarget;
                break;
            case TypeReward.Gem:
                icon = _gemIcon;
                target = _gemTarget;
                break;
            case TypeReward.Fuel:
                icon = _fuelIcon;
                target = _fuelTarget;
                break;
            default:
                return;
        }

        int count = Mathf.Clamp(number, 1, _maxIcon);
        for (int i = 0; i < count; i++)
        {
            var clone = Instantiate(icon, transform);
            clone.gameObject.SetActive(true);
            clone.transform.position = position;
            clone.transform.DOMove(target.position, _duration).SetDelay(i * _delayPerIcon).SetUpdate(true)
                .OnComplete(() => Destroy(clone.gameObject));
        }
    }
}
