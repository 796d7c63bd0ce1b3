/*
 * Draws one reward slot of a special pack: icon, background and count, or an invisible slot when
 * given null.
 */
using Sydelio.Common;
using UnityEngine;
using UnityEngine.UI;

public class SpecialIapItemUI : MonoBehaviour
{
    [SerializeField] private Image _icon;
    [SerializeField] private Image _gb;
    [SerializeField] private Text _number;
    public void SetupItemUI(ItemGetIap item)
    {
        if (item == null)
        {
            // Null hides the slot by giving all three graphics the configured transparent colour
            // instead of deactivating it.
            _icon.color = DataConfig.Instance.AlphaZeroColor;
            _gb.color = DataConfig.Instance.AlphaZeroColor;
            _number.color = DataConfig.Instance.AlphaZeroColor;
        }
        else
        {
            _gb.color = Color.white;
            _number.color = Color.white;

            _icon.color = Color.white;
            _icon.sprite = item.ItemIcon;
            GameHelper.SetSizeFollowWidth(_icon, 100);
            // A count shows only for these reward types when Number is above 0; the format writes
            // 5 as "x 5".
            _number.text = (item.TypeReward == TypeReward.Gem || item.TypeReward == TypeReward.Coin || item.TypeReward == TypeReward.Fuel ||
                item.TypeReward == TypeReward.Item3 || item.TypeReward == TypeReward.Item5 || item.TypeReward == TypeReward.Item10 ||
                item.TypeReward == TypeReward.Bomb) && item.Number > 0 ?
                item.Number.ToString("'x' #") : string.Empty;
        }
    }
}
