/*
 * Shows and sells one special pack. Assigning Package redraws the visuals and then rewires the buy
 * button. Gem-priced packs show their configured old and new prices, while dollar packs work out
 * the struck-through old price from the sale percentage, using the configured price offline and
 * the store's local price online. A purchase grants the pack value scaled by the rank bonus in the
 * pack's currency and plays a currency flow effect.
 */
using Sydelio.Common;
using UnityEngine;
using UnityEngine.UI;
using Application = UnityEngine.Application;

public class SpecialPackCoinShop : MonoBehaviour
{
    [SerializeField] private SpecialCoinShop _package;

    //UI
    [SerializeField] private Image _main;
    [SerializeField] private Text _oldPrice;
    [SerializeField] private Text _newPrice;
    [SerializeField] private Text _saleNumber;
    [SerializeField] private GameObject _sale;
    [SerializeField] private GameObject _gem;
    [SerializeField] private Button _buy;
    public Sprite Blank;

    /// <summary>
    /// Setting the field directly skips both the redraw and the button wiring.
    /// </summary>
    public SpecialCoinShop Package
    {
        get { return _package; }
        set
        {
            _package = value;
            SetupUi();
            SetupButtonBuy();
        }
    }
    private void SetupUi()
    {
        // An empty store id hides the buy button for every buy type, gem packs included.
        if (_package.Iap.CompareTo(string.Empty) == 0)
        {
            _main.sprite = Blank;
            _buy.gameObject.SetActive(false);
            _sale.SetActive(false);
        }
        else
        {
            //main
            _main.sprite = _package.Icon;
            _buy.gameObject.SetActive(true);
            // Old price visibility follows OldPrice here; the dollar branch below overrides it by
            // whether a sale text exists.
            _oldPrice.gameObject.SetActive(_package.OldPrice >= float.Epsilon);
            _gem.gameObject.SetActive(_package.BuyType == ShopCoinBuyType.Gem);
            if(_package.BuyType != ShopCoinBuyType.Dolar)
            {
                // Non-dollar packs show the raw configured numbers and sale text.
                _oldPrice.text = string.Empty + _package.OldPrice;
                _newPrice.text = string.Empty + _package.Price;
                _sale.SetActive(!_package.Sale.Equals(string.Empty));
                _saleNumber.text = _package.Sale;
            }
            else
            {
                _oldPrice.gameObject.SetActive(!_package.Sale.Equals(string.Empty));

                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    string unit = "$";
                    float newPrice = _package.Price;
                    // The sale text is empty or ends in a one-character suffix such as "%". The text
                    // "25%" gives a factor of 0.75, so a price of 3 shows an old price of 4.
                    float salePercent = _package.Sale.Equals(string.Empty) ? 1 : 1 - float.Parse(_package.Sale.Substring(0, _package.Sale.Length - 1)) / 100;
                    float oldPrice = newPrice / salePercent;
                    // The format drops trailing zeros and groups thousands, e.g. 1234.5 shows as
                    // "1,234.5" and 3 as "3".
                    _newPrice.text = unit + " " + _package.Price.ToString("###,##0.##"); ;
                    _oldPrice.text = unit + " " + oldPrice.ToString("###,##0.##");
                }
                else
                {
                    // The new price uses the store's full localized string, while the old price is
                    // built from the currency symbol and a number.
                    var iapValue = MonoService<UnityIap>.Instance.GetLocalPrice(_package.Iap, 0, "$", "USD");
                    _newPrice.text = iapValue.localizedPriceString;

                    char symbol = MonoService<UnityIap>.Instance.GetLocalPrice(_package.Iap, 0, "$", "USD").symbol;
                    // Here price holds the current local price; the value divided by the factor
                    // is the struck-through higher price.
                    decimal price = iapValue.localizedPrice;
                    float salePercent = _package.Sale.Equals(string.Empty) ? 1 : 1 - float.Parse(_package.Sale.Substring(0, _package.Sale.Length - 1)) / 100;
                    // Example: a local price of 3.00 with "25%" gives 3 / 0.75 = 4.
                    float oldPrice = (float)price / salePercent;
                    _oldPrice.text = symbol + " " + oldPrice.ToString("###,##0.##"); ;
                }
                _sale.SetActive(!_package.Sale.Equals(string.Empty));
                _saleNumber.text = _package.Sale;
            }
        }
    }
    private void SetupButtonBuy()
    {
        // Clearing keeps repeated Package assignments from stacking handlers.
        _buy.onClick.RemoveAllListeners();
        _buy.onClick.AddListener(() =>
        {
            // Read at click time so the current rank applies, e.g. a value of 500 with a bonus of
            // 0.2 grants 600.
            var bonus = MonoService<GameData>.Instance.GetRankInfo().PerchaseBonus + 1;
            if (_package.BuyType == ShopCoinBuyType.Dolar)
            {
                MonoService<GameData>.Instance.DontLoadAds();
                // The reward is granted only in the success callback; a shop type outside the
                // three grants nothing yet still plays the fuel effect.
                MonoService<UnityIap>.Instance.Buy(_package.Iap, () =>
                {
                    if (_package.TypeShop == CoinShopType.Coin)
                    {
                        MonoService<GameData>.Instance.PlayerInfo.AddGold(
                            Mathf.CeilToInt(_package.Value * bonus));
                    }
                    else if (_package.TypeShop == CoinShopType.Fuel)
                    {
                        MonoService<GameData>.Instance.PlayerInfo.AddFuel(
                            Mathf.CeilToInt(_package.Value * bonus));
                    }
                    else if (_package.TypeShop == CoinShopType.Gem)
                    {
                        MonoService<GameData>.Instance.PlayerInfo.AddGem(
                            Mathf.CeilToInt(_package.Value * bonus));
                    }
                    EffectCurrency.Instance.IconFlow(transform.position, Mathf.CeilToInt(_package.Value * bonus),
                        _package.TypeShop == CoinShopType.Coin ? TypeReward.Coin : (_package.TypeShop == CoinShopType.Gem ? TypeReward.Gem : TypeReward.Fuel));
                }, null, false);
            }
            else if (_package.BuyType == ShopCoinBuyType.Gem)
            {
                // The price is truncated to an int first, so 9.9 costs 9 gems.
                if (MonoService<GameData>.Instance.PlayerInfo.UseGem(Mathf.CeilToInt((int)_package.Price), false))
                {
                    if (_package.TypeShop == CoinShopType.Coin)
                    {
                        MonoService<GameData>.Instance.PlayerInfo.AddGold(Mathf.CeilToInt(_package.Value * bonus));
                    }
                    else if (_package.TypeShop == CoinShopType.Fuel)
                    {
                        MonoService<GameData>.Instance.PlayerInfo.AddFuel(Mathf.CeilToInt(_package.Value * bonus));
                    }
                    else if (_package.TypeShop == CoinShopType.Gem)
                    {
                        MonoService<GameData>.Instance.PlayerInfo.AddGem(Mathf.CeilToInt(_package.Value * bonus));
                    }

                    EffectCurrency.Instance.IconFlow(transform.position, Mathf.CeilToInt(_package.Value * bonus),
                        _package.TypeShop == CoinShopType.Coin ? TypeReward.Coin : (_package.TypeShop == CoinShopType.Gem ? TypeReward.Gem : TypeReward.Fuel));
                }
                else
                {
                    UIManager.Instance.Announce.StartAnnounce("Not enought gem", TypeReward.Gem, true);
                }
            }
        });
    }
}
