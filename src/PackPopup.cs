/*
 * Presents one sale pack and grants its contents after purchase. ShowPack fills the top and bottom
 * panels for a PackType, builds the per-type reward table on first use and gives the bottom panel
 * a callback. When the purchase completes, the pack's base IAP key is recorded as bought and the
 * type's reward action runs. The popup then closes and the home page refreshes its sale list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Sydelio;
using Sydelio.Common;

public class PackPopup : PageBase
{
    [SerializeField]
    private PackTopPanel _topPanel;
    [SerializeField]
    private PackBotPanel _botPanel;
    [SerializeField]
    private Image _BG;
    [SerializeField]
    private Image _titleSale;

    /// <summary>
    /// Both panels read this list by (int)PackType, so its order must match the enum.
    /// </summary>
    public List<PackDecor> PackDecors = new List<PackDecor>();

    /// <summary>
    /// Base IAP key of the pack last shown; OnCompletedPurchase records this key, not the suffixed
    /// key that was bought.
    /// </summary>
    [SerializeField]
    private string _curIapKey;
    private Dictionary<PackType, System.Action> _dicOnCompleted;

    [System.Serializable]
    public class PackDecor
    {
        public Sprite BG;
        public Sprite Line;
        public Sprite ShipFrame;

        public Sprite SaleTitle;
        public Color PriceColor;
    }

    /// <summary>
    /// Built once, on the first ShowPack, and reused afterwards.
    /// </summary>
    private void AddDic()
    {
        if (_dicOnCompleted == null || _dicOnCompleted.Count == 0)
        {
            _dicOnCompleted = new Dictionary<PackType, System.Action>();
            _dicOnCompleted.Add(PackType.DarkPack, CompleteBuyDark);
            _dicOnCompleted.Add(PackType.JusticePack, CompleteBuyJustice);
            _dicOnCompleted.Add(PackType.ChampionPack, CompletedBuyChampion);
            _dicOnCompleted.Add(PackType.Runner, CompletedBuyRunner);
        }
    }

    private void CompleteBuyDark()
    {
        MonoService<GameData>.Instance.CurrentAircraftData.BuyShip(6, true);
        MonoService<GameData>.Instance.PlayerInfo.AddGold(MonoService<GameData>.Instance.PackData.DarkPack.CoinBonus);
    }

    private void CompleteBuyJustice()
    {
        MonoService<GameData>.Instance.CurrentAircraftData.BuyShip(5, true);
        MonoService<GameData>.Instance.PlayerInfo.AddGold(MonoService<GameData>.Instance.PackData.JusticePack.CoinBonus);
    }

    /// <summary>
    /// Champion and Runner packs grant a ship, a drone and a treasure, then save the inventory; the
    /// Dark and Justice actions above grant a ship and the pack's coin bonus instead.
    /// </summary>
    private void CompletedBuyChampion()
    {
        MonoService<GameData>.Instance.CurrentAircraftData.BuyShip(4, true);
        MonoService<GameData>.Instance.CurrentAircraftData.BuyDrone(4);
        MonoService<GameData>.Instance.Inventory.AddTreasure(TreasureType.Good, 1);
        MonoService<GameData>.Instance.Inventory.SaveData();
    }

    private void CompletedBuyRunner()
    {
        MonoService<GameData>.Instance.CurrentAircraftData.BuyShip(3, true);
        MonoService<GameData>.Instance.CurrentAircraftData.BuyDrone(3);
        MonoService<GameData>.Instance.Inventory.AddTreasure(TreasureType.Normal, 1);
        MonoService<GameData>.Instance.Inventory.SaveData();
    }

    /// <summary>
    /// The bought key is stored before the rewards run, and the home page refresh comes last, so
    /// CheckBoughtPack already sees the new key.
    /// </summary>
    private void OnCompletedPurchase(System.Action completedBuy)
    {
        MonoService<GameData>.Instance.PlayerInfo.AddBoughtIapPack(_curIapKey);

        completedBuy.Invoke();

        HideToBackToPrePage();

        UIManager.Instance.HomePage.CheckShowSale();
    }

    public void ShowPack(PackType type)
    {
        _curIapKey = MonoService<GameData>.Instance.PackData.ShipSalePacks[(int)type].IAP;
        string iapKey = string.Empty;

        ShowPage();

        AddDic();

        _topPanel.SetTop(type);
        // Champion and Runner use the SaleChampionRunner suffix and the other types use
        // SaleDarkJustice; the result is the same key that PackBotPanel prices as the sale price.
        if (type == PackType.ChampionPack || type == PackType.Runner)
        {
            iapKey = $"{_curIapKey}{RemoteConfigExtra.SaleChampionRunner}";
        }
        else
        {
            iapKey = $"{_curIapKey}{RemoteConfigExtra.SaleDarkJustice}";
        }

        // The lambda looks up the reward action by type only when the purchase completes.
        _botPanel.SetBot(type, iapKey, () => OnCompletedPurchase(_dicOnCompleted[type]));

        _BG.sprite = PackDecors[(int)type].BG;
        SetSaleTitle(type);
    }

    private void SetSaleTitle(PackType type)
    {
        ShipSalePack shipSale = MonoService<GameData>.Instance.PackData.ShipSalePacks[(int)type];

        // A SaleTitle outside these three cases leaves the previous sprite in place, and that
        // sprite is still resized.
        switch ((PackTitle)RemoteConfigExtra.SaleTitle)
        {
            case PackTitle.BigSale:
                _titleSale.sprite = shipSale.BigSaleIcon;
                break;
            case PackTitle.SuperSale:
                _titleSale.sprite = shipSale.SuperSaleIcon;
                break;
            case PackTitle.SpecialSale:
                _titleSale.sprite = shipSale.SpecialSaleIcon;
                break;
        }
        _titleSale.SetNativeSize();
    }
}
