/*
 * Shows and sells one coin, gem or fuel pack. Assigning Infor fills the icon, content text and
 * price, then wires the buy buttons; OnEnable redraws the price each time the item is shown, and
 * gem-priced packs get an affordability colour from UpdateGem. While RemoteConfigExtra reports a
 * sale, store lookups and purchases use the pack's IAP id with the sale percentage text appended,
 * except for the item with Id 4. A completed purchase goes through ExchangeSuccess, which applies
 * the rank purchase bonus and the per-Id first-time multiplier and plays a currency flow effect.
 */
using Sydelio.Common;
using System;
using UnityEngine;
using UnityEngine.UI;
using Button = UnityEngine.UI.Button;

public class ShopCoinItem : MonoBehaviour
{
    /// <summary>
    /// Pack data; assign through Infor so the UI is rebuilt, since writing the field alone
    /// refreshes nothing.
    /// </summary>
    [SerializeField] private ShopCoinInfor _infor;
    [SerializeField]
    private TypeReward _type;
    /// <summary>
    /// Index into the BonusBuyCoin and BonusBuyGem lists; the value 4 also opts the item out of
    /// sale pricing.
    /// </summary>
    public int Id;
    public Image Icon;
    public Text TextContent;
    public Text TextPrice;
    public ButtonAnimation btnBuy;
    public ButtonAnimation btnSideBuy;
    public GameObject Bonus;
    private Image _btnImage;

    [SerializeField]
    private Color _canBuyColor;
    [SerializeField]
    private Color _cantBuyColor;

    [SerializeField]
    private GameObject _salePack;
    [SerializeField]
    private GameObject _saleTxtSet;
    [SerializeField]
    private Text _txtOldPrice;
    [SerializeField]
    private Text _txtSaleOffPrice;
    /// <summary>
    /// The setter runs SetupUi, which needs Icon, TextContent and TextPrice assigned beforehand;
    /// the buttons are wired only when btnBuy is set.
    /// </summary>
    public ShopCoinInfor Infor
    {
        set
        {
            _infor = value;
            SetupUi();
        }
        get { return _infor; }
    }

    [ContextMenu("Init")]
    public void Init()
    {
        Icon = transform.Find("Icon").GetComponent<Image>();
        TextContent = transform.Find("Text").GetComponent<Text>();
        btnBuy = transform.Find("BtnBuy").GetComponent<ButtonAnimation>();
        var btnBound = transform.Find("BtnBuy").Find("Bound");
        TextPrice = btnBound.Find("Text").GetComponent<Text>();
    }

    private void Start()
    {
        if(_infor.BuyType == ShopCoinBuyType.Gem) {
            UpdateGem();
        }
        // Shows or hides the Bonus object from the first-time bonus data for this Id.
        SetBonus();
    }

    private void OnEnable()
    {
        // A price below float.Epsilon, in practice 0, marks a free pack that shows no price.
        bool isVideo = _infor.Price < float.Epsilon;
        // Redrawing on each enable picks up changes in network reachability or sale state since
        // the last time the item was shown.
        SetupInfoShow(isVideo);

        if (_infor.BuyType == ShopCoinBuyType.Gem)
        {
            UpdateGem();
        }
    }
    private void OnDisable()
    {
    }

    private void SetBonus()
    {
        if (_type == TypeReward.Coin) //set gold bonus
        {
            // Coin and gem packs pass their own bonus list; fuel packs get no first-time bonus.
            MonoService<GameData>.Instance.PlayerInfo.GetFirstTimeBonus(Id, MonoService<GameData>.Instance.PlayerInfo.BonusBuyCoin, Bonus);
        }
        else if (_type == TypeReward.Gem)
        {
            MonoService<GameData>.Instance.PlayerInfo.GetFirstTimeBonus(Id, MonoService<GameData>.Instance.PlayerInfo.BonusBuyGem, Bonus);
        }
    }

    public void UpdateGem(int value = 0)
    {
        // Looks the button up by child name when it was not assigned.
        btnBuy = btnBuy ?? transform.Find("BtnBuy").GetComponent<ButtonAnimation>();
        _btnImage = btnBuy.GetComponent<Image>();
        // CheckGem compares the player's gems with the price, switching the button to the active
        // yellow or inactive gray sprite.
        if (MonoService<GameData>.Instance.PlayerInfo.CheckGem(_infor.Price))
        {
            _btnImage.sprite = DataConfig.Instance.BtnActiveYellow;
            TextPrice.color = _canBuyColor;
        }
        else
        {
            _btnImage.sprite = DataConfig.Instance.BtnDeactiveGray;
            TextPrice.color = _cantBuyColor;
        }
    }
    private void SetupUi()
    {
        // Same free-pack test as OnEnable; the result is also captured by the click handler.
        bool isVideo = _infor.Price < float.Epsilon;
        SetupInfoShow(isVideo);
        if (btnBuy)
        {
            SetupButtonBuy(isVideo);
        }
    }

    private void SetupInfoShow(bool isVideo)
    {
        // The rank bonus adds a rounded-up extra amount to the label, e.g. a bonus of 0.1 on a
        // value of 1000 appends " + 100".
        var bonus = MonoService<GameData>.Instance.GetRankInfo().PerchaseBonus;
        Icon.sprite = _infor.Icon;
        Icon.SetNativeSize(); //fix out layout
        TextContent.text = _infor.Content + (bonus > float.Epsilon ? " + " + Mathf.CeilToInt(bonus * _infor.Value) : string.Empty);
        if(Application.internetReachability  != NetworkReachability.NotReachable)
        {
            // During a sale the plain price text is hidden and the old and sale-off price texts
            // are shown instead.
            if (RemoteConfigExtra.IsHasSale)
            {
                TextPrice.gameObject.SetActive(false);
                if (_saleTxtSet && _salePack)
                {
                    _salePack.SetActive(true);
                    _saleTxtSet.SetActive(true);
                }

                // Only packs with a store id get store prices; the sale-off price comes from the
                // id with the sale text appended, e.g. "20" for coins.
                if(string.Compare(_infor.Iap, string.Empty, StringComparison.Ordinal) != 0)
                {
                    _txtOldPrice.text = MonoService<UnityIap>.Instance.GetLocalPrice(_infor.Iap, 0, "$",
                                    "USD").localizedPriceString;
                    if (_type == TypeReward.Coin)
                    {
                        _txtSaleOffPrice.text = MonoService<UnityIap>.Instance.GetLocalPrice(_infor.Iap + RemoteConfigExtra.SaleCoin, 0, "$",
                                    "USD").localizedPriceString;
                        _salePack.GetComponentInChildren<Text>().text = $"{RemoteConfigExtra.SaleCoin}%";
                    }
                    else if (_type == TypeReward.Gem)
                    {
                        _txtSaleOffPrice.text = MonoService<UnityIap>.Instance.GetLocalPrice(_infor.Iap + RemoteConfigExtra.SaleGem, 0, "$",
                                    "USD").localizedPriceString;
                        _salePack.GetComponentInChildren<Text>().text = $"{RemoteConfigExtra.SaleGem}%";
                    }
                }
                else
                {
                    // A pack without a store id shows its configured price even during a sale.
                    TextPrice.gameObject.SetActive(true);
                    TextPrice.text = string.Empty + _infor.Price;
                }
                // Item 4 shows its regular store price and hides the sale texts and badge,
                // matching the regular product it buys.
                if (Id == 4)
                {
                    TextPrice.gameObject.SetActive(true);
                    if (_saleTxtSet)
                    {
                        _saleTxtSet.SetActive(false);
                    }
                    TextPrice.text = MonoService<UnityIap>.Instance.GetLocalPrice(_infor.Iap, 0, "$",
                                    "USD").localizedPriceString;
                    _salePack.gameObject.SetActive(false);
                }
            }
            else
            {
                TextPrice.gameObject.SetActive(true);
                if (_saleTxtSet && _salePack)
                {
                    _saleTxtSet.SetActive(false);
                    _salePack.gameObject.SetActive(false);
                }
                // A pack without a store id falls back to the configured price; a video pack shows
                // none.
                if (!isVideo && string.Compare(_infor.Iap, string.Empty, StringComparison.Ordinal) != 0)
                {
                    TextPrice.text = MonoService<UnityIap>.Instance.GetLocalPrice(_infor.Iap, 0, "$",
                                    "USD").localizedPriceString;
                }
                else
                {
                    TextPrice.text = !isVideo ? string.Empty + _infor.Price : string.Empty;
                }
            }
        }
        else
        {
            // Offline, every paid pack shows "$ " followed by the configured price.
            TextPrice.text = !isVideo ? "$ " + _infor.Price : string.Empty;
        }
        
        // A gem pack's enable and Start call UpdateGem after this, so its colour shows whether the
        // player can afford it.
        TextPrice.color = _infor.BuyType == ShopCoinBuyType.Dolar ? DataConfig.Instance.DolarColor : DataConfig.Instance.GemPriceColor;
    }

    /// <summary>
    /// Builds a rotating light image behind the icon: it copies the icon's anchors and position,
    /// and SetAsFirstSibling makes it draw before the other children. It is sized to width 200 only
    /// when the page provides a sprite.
    /// </summary>
    private void CreateLight()
    {
        GameObject obj = new GameObject("Light");
        var img = obj.AddComponent<Image>();
        img.sprite = UIManager.Instance.CoinShopPage.LightSprite;
        obj.AddComponent<AutoRotate>();
        if (img.sprite != null)
        {
            GameHelper.SetSizeFollowWidth(img, 200);
        }
        obj.transform.SetParent(transform);
        obj.transform.localScale = Vector3.one;
        obj.GetComponent<RectTransform>().anchorMin = Icon.GetComponent<RectTransform>().anchorMin;
        obj.GetComponent<RectTransform>().anchorMax = Icon.GetComponent<RectTransform>().anchorMax;
        obj.GetComponent<RectTransform>().anchoredPosition = Icon.GetComponent<RectTransform>().anchoredPosition;
        obj.transform.SetAsFirstSibling();
        obj.transform.position = Icon.transform.position;
    }
    private void SetupButtonBuy(bool isVideo)
    {
        // Clearing first keeps repeated Infor assignments from stacking purchase handlers.
        btnBuy.onClick.RemoveAllListeners();
        btnBuy.onClick.AddListener(() =>
        {
            // Free packs do nothing on click here.
            if (!isVideo)
            {
                if (_infor.BuyType == ShopCoinBuyType.Gem)
                {
                    // The price is cast to int, so 12.7 costs 12 gems; on success the button
                    // colour is refreshed before the reward.
                    if (MonoService<GameData>.Instance.PlayerInfo.UseGem((int)_infor.Price, false))
                    {
                        UpdateGem();
                        ExchangeSuccess(false);
                    }
                    else
                    {
                        UIManager.Instance.Announce.StartAnnounce("Not enough " + _infor.BuyType, TypeReward.Gem, true);
                    }
                }
                else if (_infor.BuyType == ShopCoinBuyType.Dolar)
                {
                    // Ads are suppressed before the store flow starts.
                    MonoService<GameData>.Instance.DontLoadAds();
                    if (RemoteConfigExtra.IsHasSale)
                    {
                        if (_type == TypeReward.Coin)
                        {
                            // Item 4 buys its regular product without the sale flag; the others
                            // buy the sale product with it, matching the prices shown in
                            // SetupInfoShow.
                            if (Id == 4)
                            {
                                MonoService<UnityIap>.Instance.Buy(Infor.Iap, () =>
                                {
                                    ExchangeSuccess(false);
                                }, null, false);
                            }
                            else
                            {
                                MonoService<UnityIap>.Instance.Buy(Infor.Iap + RemoteConfigExtra.SaleCoin, () =>
                                {
                                    ExchangeSuccess(false);
                                }, null, true);
                            }
                        }
                        else if (_type == TypeReward.Gem)
                        {
                            if (Id == 4)
                            {
                                MonoService<UnityIap>.Instance.Buy(Infor.Iap, () =>
                                {
                                    ExchangeSuccess(false);
                                }, null, false);
                            }
                            else
                            {
                                MonoService<UnityIap>.Instance.Buy(Infor.Iap + RemoteConfigExtra.SaleGem, () =>
                                {
                                    ExchangeSuccess(false);
                                }, null, true);
                            }
                        }
                        else
                        {
                            // Fuel packs have no sale product and buy their own id.
                            MonoService<UnityIap>.Instance.Buy(Infor.Iap, () =>
                            {
                                ExchangeSuccess(false);
                            }, null, false);
                        }
                    }
                    else
                    {
                        MonoService<UnityIap>.Instance.Buy(Infor.Iap, () =>
                        {
                            ExchangeSuccess(false);
                        }, null, false);
                    }
                }
            }
        });

        // The side button is given the very same event object, so both buttons share the listeners
        // and clearing btnBuy later clears both; btnSideBuy must be assigned whenever btnBuy is.
        btnSideBuy.onClick.RemoveAllListeners();
        btnSideBuy.onClick = btnBuy.onClick;
    }

    private void ExchangeSuccess(bool isVideo)
    {
        // Example: a value of 1000 with a rank bonus of 0.1 gives 1.1 and 1100 received; a coin
        // multiplier of 2 for this Id adds 2200 gold.
        float bonus = MonoService<GameData>.Instance.GetRankInfo().PerchaseBonus + 1;
        int valueReceived = Mathf.CeilToInt(_infor.Value * bonus);
        switch (_type)
        {
            case TypeReward.Coin:
                MonoService<GameData>.Instance.PlayerInfo.AddGold(valueReceived * MonoService<GameData>.Instance.PlayerInfo.BonusBuyCoin[Id]);
                // CheckBonusBuy updates the first-time bonus state for this Id and the Bonus
                // object after the grant.
                MonoService<GameData>.Instance.PlayerInfo.CheckBonusBuy(Id, MonoService<GameData>.Instance.PlayerInfo.BonusBuyCoin, Bonus);
                break;
            case TypeReward.Fuel:
                // Fuel gets the rank bonus but no first-time multiplier.
                MonoService<GameData>.Instance.PlayerInfo.AddFuel(valueReceived);
                break;
            case TypeReward.Gem:
                MonoService<GameData>.Instance.PlayerInfo.AddGem(valueReceived * MonoService<GameData>.Instance.PlayerInfo.BonusBuyGem[Id]);
                MonoService<GameData>.Instance.PlayerInfo.CheckBonusBuy(Id, MonoService<GameData>.Instance.PlayerInfo.BonusBuyGem, Bonus);
                break;
        }
        // The flow effect shows the amount before the first-time multiplier, and any type other
        // than coin or gem shows as fuel.
        EffectCurrency.Instance.IconFlow(transform.position, Mathf.CeilToInt(_infor.Value * bonus),
            _type == TypeReward.Coin ? TypeReward.Coin : (_type == TypeReward.Gem ? TypeReward.Gem : TypeReward.Fuel));
    }

    /// <summary>
    /// Changes the amount ExchangeSuccess grants; the label lasts until SetupInfoShow rewrites it
    /// from Content on the next enable.
    /// </summary>
    public void SetNewValue(int newValue)
    {
        _infor.Value = newValue;
        TextContent.text = "Get free " + newValue;
    }

    /// <summary>
    /// Called for every item by SettingForSale. It never reactivates a hidden badge; it only hides
    /// one or writes its percentage.
    /// </summary>
    public void SetSale()
    {
        if(RemoteConfigExtra.SaleCoin == string.Empty && RemoteConfigExtra.SaleGem == string.Empty)
        {
            _salePack.SetActive(false);
        }
        else
        {
            var txtNumber = _salePack.GetComponentInChildren<Text>();
            if (_type == TypeReward.Coin)
            {
                txtNumber.text = $"{RemoteConfigExtra.SaleCoin}%";
            }
            else if (_type == TypeReward.Gem)
            {
                txtNumber.text = $"{RemoteConfigExtra.SaleGem}%";
            }else if(_type == TypeReward.Fuel)
            {
                // Fuel packs have no sale, so their badge is hidden.
                _salePack.SetActive(false);
            }
        }
    }
}
