/*
 * Fills one special-offer slot from a SpecialPackage and wires its buy button. Prices come from
 * the package in dollars when offline and from UnityIap's localised price when online. In both
 * cases the old price is worked back from the sale percent. Ownership is tracked by the package's
 * Content, which a purchase adds before saving, so the button disables once bought.
 */
using Sydelio.Common;
using System;
using UnityEngine;
using UnityEngine.UI;

public class SpecialItemUI : MonoBehaviour
{
    [SerializeField] private SpecialPackage _package;

    [SerializeField] private Image _main;
    [SerializeField] private Text _oldPrice;
    [SerializeField] private Text _newPrice;
    [SerializeField] private Text _saleNumber;
    [SerializeField] private GameObject _sale;
    [SerializeField] private Button _buy;
    [SerializeField] private _2dxFX_ColorChange _color;
    public Sprite Blank;
    public SpecialPackage Package
    {
        get
        {
            return _package;
        }
        set
        {
            _package = value;
            SetupUi();
            SetupButtonBuy();
        }
    }

    /// <summary>
    /// Redraws on each enable so prices follow the current connectivity.
    /// </summary>
    void OnEnable()
    {
        SetupUi();
    }

    void SetupUi()
    {
        // An ordinal compare with empty: no Iap id means an unsold slot with a blank sprite and a
        // hidden buy button and sale badge.
        if (string.Compare(_package.Iap, string.Empty, StringComparison.Ordinal) == 0)
        {
            _main.sprite = Blank;
            _buy.gameObject.SetActive(false);
            _sale.SetActive(false);
        }
        else
        {
            _main.sprite = _package.Icon;
            _buy.gameObject.SetActive(true);
            // The old price only has meaning with a sale, so it hides when Sale is empty.
            _oldPrice.gameObject.SetActive(!_package.Sale.Equals(string.Empty));

            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                var symbol = "$";
                var newPrice = _package.Price;
                // Sale must be a percent string such as "30%" or empty. The last character is
                // dropped before parsing. Old = new / (1 - 30/100), e.g. 6.99 / 0.7 shows 9.99.
                var per = _package.Sale.Equals(string.Empty) ? 1 : 1 - float.Parse(_package.Sale.Substring(0, _package.Sale.Length - 1)) / 100;
                var oldPrice = newPrice / per;
                _newPrice.text = symbol + " " + _package.Price.ToString("###,##0.##");
                _oldPrice.text = symbol + " " + oldPrice.ToString("###,##0.##");
            }
            else
            {
                // The package price goes through ToString and decimal.Parse as the fallback USD
                // amount; the new price text is the store's ready-made string.
                var meta = MonoService<UnityIap>.Instance.GetLocalPrice(_package.Iap, decimal.Parse(_package.Price.ToString()), "$", "USD");
                _newPrice.text = meta.localizedPriceString;
                char symbol = meta.symbol;
                decimal price = meta.localizedPrice;
                var per = _package.Sale.Equals(string.Empty) ? 1 : 1 - float.Parse(_package.Sale.Substring(0, _package.Sale.Length - 1)) / 100;
                // Uses the same old-price formula as the offline branch, applied to the localised
                // amount.
                var oldPrice = (float)price / per;
                _oldPrice.text = symbol + " " + oldPrice.ToString("###,##0.##");
            }
            _sale.SetActive(!_package.Sale.Equals(string.Empty));
            _saleNumber.text = _package.Sale;
        }
    }

    void SetupButtonBuy()
    {
        // Checked by Content, the same value a purchase adds below, so a bought slot stays
        // disabled on later rebinds.
        var isBoughtPack = MonoService<GameData>.Instance.PlayerInfo.BoughtIapPacks.Contains(_package.Content);
        _buy.interactable = !isBoughtPack;
        // The colour effect is optional; saturation is set to 0 when bought and -1 otherwise.
        if(_color)
            _color._Saturation = isBoughtPack ? 0 : -1;
        _buy.onClick.RemoveAllListeners();
        if (!isBoughtPack)
        {
            _buy.onClick.AddListener(() =>
            {
                MonoService<GameData>.Instance.DontLoadAds();
                MonoService<UnityIap>.Instance.Buy(_package.Iap, () =>
                {
                    MonoService<GameData>.Instance.PlayerInfo.AddFuel(_package.Fuel);
                    MonoService<GameData>.Instance.PlayerInfo.AddGem(_package.Gem);
                    MonoService<GameData>.Instance.PlayerInfo.AddGold(_package.Coin);
                    var aircraftData = MonoService<GameData>.Instance.CurrentAircraftData;
                    // The unlock index is 1-based; 0 or an out-of-range value skips, and only a
                    // locked level of -1 becomes 0.
                    if (_package.ShipUnlock >= 1 && _package.ShipUnlock <= aircraftData.Ships.Count)
                    {
                        aircraftData.Ships[_package.ShipUnlock - 1].Level = aircraftData.Ships[_package.ShipUnlock - 1].Level == -1 ? 0 : aircraftData.Ships[_package.ShipUnlock - 1].Level;
                    }
                    if (_package.DroneUnlock >= 1 && _package.DroneUnlock <= aircraftData.Drones.Count)
                    {
                        aircraftData.Drones[_package.DroneUnlock - 1].Level = aircraftData.Drones[_package.DroneUnlock - 1].Level == -1 ? 0 : aircraftData.Drones[_package.DroneUnlock - 1].Level;
                    }
                    MonoService<GameData>.Instance.PlayerInfo.BoughtIapPacks.Add(_package.Content);
                    MonoService<GameData>.Instance.SavePlayerInfo();

                    SetupButtonBuy();
                });
            });
        }
    }
}
