/*
 * Fills one loyalty-point shop slot from a LoyaltyPoint package and wires its buy button.
 * Assigning Package redraws the slot and rebinds the button. A completed purchase grants each
 * currency and may unlock one ship and one drone. It then records the package content as bought,
 * saves player data and rebinds the button.
 */
using Sydelio.Common;
using System;
using UnityEngine;
using UnityEngine.UI;

public class LoyaltyPointPackage : MonoBehaviour
{
    [SerializeField] private LoyaltyPoint _package;

    [SerializeField] private Image _main;
    [SerializeField] private Text _oldPrice;
    [SerializeField] private Text _newPrice;
    [SerializeField] private Text _saleNumber;
    [SerializeField] private GameObject _sale;
    [SerializeField] private Button _buy;
    public Sprite Blank;
    public LoyaltyPoint Package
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

    void SetupUi()
    {
        // An empty Iap id marks an unsold slot: blank sprite, no buy button and no sale badge,
        // with the price texts left as they were.
        if (_package.Iap.CompareTo(string.Empty) == 0)
        {
            _main.sprite = Blank;
            _buy.gameObject.SetActive(false);
            _sale.SetActive(false);
        }
        else
        {
            _main.sprite = _package.Icon;
            _buy.gameObject.SetActive(true);
            // The old price shows only when positive, so a package with OldPrice 0 shows just the
            // new price.
            _oldPrice.gameObject.SetActive(_package.OldPrice >= float.Epsilon);
            _oldPrice.text = "$ " + _package.OldPrice;
            _newPrice.text = "$ " + _package.Price;
            _sale.SetActive(!_package.Sale.Equals(string.Empty));
            _saleNumber.text = _package.Sale;
        }
    }

    void SetupButtonBuy()
    {
        // Clearing first keeps repeated Package assignments and post-purchase rebinds from
        // stacking several purchase handlers on one click.
        _buy.onClick.RemoveAllListeners();
        _buy.onClick.AddListener(() =>
        {
            MonoService<GameData>.Instance.DontLoadAds();
            MonoService<UnityIap>.Instance.Buy(_package.Iap, () =>
            {
                MonoService<GameData>.Instance.PlayerInfo.AddFuel(_package.Fuel);
                MonoService<GameData>.Instance.PlayerInfo.AddGem(_package.Gem);
                MonoService<GameData>.Instance.PlayerInfo.AddGold(_package.Coin);
                MonoService<GameData>.Instance.PlayerInfo.AddLP(_package.LP);
                MonoService<GameData>.Instance.PlayerInfo.AddExtraLife(_package.ExtraLife);
                var aircraftData = MonoService<GameData>.Instance.CurrentAircraftData;
                // ShipUnlock and DroneUnlock are 1-based: 0 or a value past the list unlocks
                // nothing, and 3 touches Ships[2].
                if (_package.ShipUnlock >= 1 && _package.ShipUnlock <= aircraftData.Ships.Count)
                {
                    // Only a level of -1 changes, to 0. Any other level is kept, so an already
                    // upgraded ship is not reset.
                    aircraftData.Ships[_package.ShipUnlock - 1].Level = aircraftData.Ships[_package.ShipUnlock - 1].Level == -1 ? 0 : aircraftData.Ships[_package.ShipUnlock - 1].Level;
                }
                if (_package.DroneUnlock >= 1 && _package.DroneUnlock <= aircraftData.Drones.Count)
                {
                    aircraftData.Drones[_package.DroneUnlock - 1].Level = aircraftData.Drones[_package.DroneUnlock - 1].Level == -1 ? 0 : aircraftData.Drones[_package.DroneUnlock - 1].Level;
                }
                MonoService<GameData>.Instance.PlayerInfo.BoughtIapPacks.Add(_package.Content);
                MonoService<GameData>.Instance.PlayerInfo.SaveData();

                SetupButtonBuy();
            });
        });
    }
}
