/*
 * Fills the lower half of the pack popup. It sets the sale title and price color from the pack's
 * PackDecor. It shows an old price read from the base IAP product and a sale price from the
 * product whose key has the remote-config suffix appended. It wires a buy button that purchases
 * the given iapKey.
 */
using UnityEngine;
using UnityEngine.UI;
using Sydelio;
using Sydelio.Common;

public class PackBotPanel : MonoBehaviour
{
    [SerializeField]
    private Image _title;
    [SerializeField]
    private Text _txtOldPrice;
    [SerializeField]
    private Text _txtPrice;
    [SerializeField]
    private ButtonAnimation _btnBuy;

    public void SetBot(PackType type, string iapKey, System.Action onBuyCompleted)
    {
        // Both lists are indexed by (int)type, so their order must follow the PackType values.
        PackPopup.PackDecor decor = UIManager.Instance.PackPopup.PackDecors[(int)type];
        ShipSalePack packData = MonoService<GameData>.Instance.PackData.ShipSalePacks[(int)type];

        _title.sprite = decor.SaleTitle;
        _title.SetNativeSize();
        _txtPrice.color = decor.PriceColor;

        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            _txtOldPrice.text = MonoService<UnityIap>.Instance.GetLocalPrice(packData.IAP, 0, "$", "USD").localizedPriceString;
            if (type == PackType.ChampionPack || type == PackType.Runner)
            {
                _txtPrice.text = MonoService<UnityIap>.Instance.GetLocalPrice(packData.IAP + RemoteConfigExtra.SaleChampionRunner, 0, "$", "USD").localizedPriceString;
            }
            else
            {
                _txtPrice.text = MonoService<UnityIap>.Instance.GetLocalPrice(packData.IAP + RemoteConfigExtra.SaleDarkJustice, 0, "$", "USD").localizedPriceString;
            }
        }
        else
        {
            // Without internet the prices are not looked up, and fixed placeholder text is shown
            // instead.
            _txtPrice.text = "$ 0.01";
            _txtOldPrice.text = "$ 0.01";
        }

        // Clearing first keeps a single buy listener when SetBot is called again for another pack.
        _btnBuy.onClick.RemoveAllListeners();
        _btnBuy.onClick.AddListener(() => OnBuyClick(iapKey, onBuyCompleted));
    }

    private void OnBuyClick(string key, System.Action onCompleted)
    {
        MonoService<UnityIap>.Instance.Buy(key, onCompleted, null, false);
    }
}
