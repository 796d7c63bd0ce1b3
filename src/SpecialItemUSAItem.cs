/*
 * Fills one USA special-offer slot from a SpecialUSA package and wires its buy button. A click
 * starts a purchase only while the ship at index 5 is still locked. A completed purchase grants
 * currencies, unlocks every listed ship and drone, and unlocks that ship too. It then asks the
 * USAQuestProgress on the same object to refresh its button.
 */
using Sydelio.Common;
using UnityEngine;
using UnityEngine.UI;

public class SpecialItemUSAItem : MonoBehaviour
{
    [SerializeField] private SpecialUSA _package;
    [SerializeField] private Text _oldPrice;
    [SerializeField] private Text _newPrice;
    [SerializeField] private Text _saleNumber;
    [SerializeField] private GameObject _sale;
    [SerializeField] private Button _buy;
    public Sprite Blank;
    public SpecialUSA Package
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
        // An empty Iap hides the buy button and sale badge; the price texts keep their previous
        // values.
        if (_package.Iap.CompareTo(string.Empty) == 0)
        {
            _buy.gameObject.SetActive(false);
            _sale.SetActive(false);
        }
        else
        {
            _buy.gameObject.SetActive(true);
            _oldPrice.gameObject.SetActive(_package.OldPrice >= float.Epsilon);
            _oldPrice.text = "$ " + _package.OldPrice;
            _newPrice.text = "$ " + _package.Price;
            _sale.SetActive(!_package.Sale.Equals(string.Empty));
            _saleNumber.text = _package.Sale;
        }
    }

    void SetupButtonBuy()
    {
        _buy.onClick.RemoveAllListeners();
        _buy.onClick.AddListener(() =>
        {
            // The sixth ship's level below 0 is the only purchase gate here, so once the purchase
            // unlocks it, further clicks do nothing.
            if (MonoService<GameData>.Instance.CurrentAircraftData.Ships[5].Level < 0)
            {
                MonoService<GameData>.Instance.DontLoadAds();
                MonoService<UnityIap>.Instance.Buy(_package.Iap, () =>
                {
                    MonoService<GameData>.Instance.PlayerInfo.AddFuel(_package.Fuel);
                    MonoService<GameData>.Instance.PlayerInfo.AddGem(_package.Gem);
                    MonoService<GameData>.Instance.PlayerInfo.AddGold(_package.Coin);
                    var aircraftData = MonoService<GameData>.Instance.CurrentAircraftData;
                    // Each entry is a 1-based ship index; out-of-range entries and ships not at -1
                    // are skipped, so owned levels stay.
                    for (int i = 0; i < _package.ShipUnlock.Length; i++)
                    {
                        if (_package.ShipUnlock[i] >= 1 && _package.ShipUnlock[i] <= aircraftData.Ships.Count && aircraftData.Ships[_package.ShipUnlock[i] - 1].Level == -1)
                        {
                            aircraftData.Ships[_package.ShipUnlock[i] - 1].Level = 0;
                        }
                    }
                    for (int i = 0; i < _package.DroneUnlock.Length; i++)
                    {
                        if (_package.DroneUnlock[i] >= 1 && _package.DroneUnlock[i] <= aircraftData.Drones.Count && aircraftData.Drones[_package.DroneUnlock[i] - 1].Level == -1)
                        {
                            aircraftData.Drones[_package.DroneUnlock[i] - 1].Level = 0;
                        }
                    }
                    // Unlocks the gating ship even when the arrays don't list it, which closes the
                    // gate above for a level of -1.
                    if (aircraftData.Ships[5].Level == -1)
                    {
                        aircraftData.Ships[5].Level = 0;
                    }
                    GetComponent<USAQuestProgress>().SetUIButton();
                });
            }
        });
    }
}
