/*
 * Shows one black-market slot and handles paying for it. SetSlot reads the slot's config and the
 * saved slot state for its index. It then draws either the offered item or a lock icon, the price
 * button and the sold mark. A click unlocks a locked slot or buys the item, using the ad-enabled
 * prices or the no-ads prices according to Build.IsAdsEnable. A price in ads needs several reward
 * videos, counted in the saved slot state. A finished purchase hides the button, marks the slot
 * sold and shakes it.
 */
using Sydelio.Common;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class BlackMarketSlotUI : MonoBehaviour
{
    /// <summary>
    /// Index into BlackMarketData.Slot and key into BlackMarketSlotData; SetSlot sets it before
    /// clicks are handled.
    /// </summary>
    [SerializeField]
    private int _id;
    [SerializeField]
    private Image _itemIcon;
    [SerializeField]
    private Text _txtItemNum;
    [SerializeField]
    private ButtonAnimation _btnBuy;
    [SerializeField]
    private Text _txtCurrencyNum;
    [SerializeField]
    private Image _currencyIcon;
    [SerializeField]
    private GameObject _soldPanel;

    /// <summary>
    /// Looks up the serialized references among the children by name; run from the editor context
    /// menu.
    /// </summary>
    [ContextMenu("Init")]
    private void Init()
    {
        _itemIcon = transform.Find("Icon").GetComponent<Image>();
        _txtItemNum = transform.Find("txtNum").GetComponent<Text>();
        _btnBuy = transform.Find("btnBuy").GetComponent<ButtonAnimation>();
        _txtCurrencyNum = _btnBuy.transform.Find("txtNumber").GetComponent<Text>();
        _currencyIcon = _btnBuy.transform.Find("Icon").GetComponent<Image>();
        _soldPanel = transform.Find("SoldPanel").gameObject;
    }
    private void Start()
    {
        _btnBuy.onClick.AddListener(OnBuyClicked);
    }
    private void SetBtnGray()
    {

    }
    /// <summary>
    /// isUnlock picks between buying the item at infor's prices and unlocking the slot at data's
    /// prices. An ad price is paid one video at a time. Each finished video adds one to the saved
    /// count, and the reward or unlock happens only when the count reaches the price. For example,
    /// a price of 3 shows 1/3, then 2/3, then completes. A Coin price goes to UseGold and any other
    /// currency to UseGem.
    /// </summary>
    private void BuyWhenAdsEnable(bool isUnlock, PlayerInfo player, BlackMarketSlot data, BlackMarketSlotData slotData, BlackMarketSlotInfor infor)
    {
        bool isEnough = true;
        if (isUnlock)
        {
            if (infor.CurrencyType == AllCurrency.Ads)
            {
                AdsModify.ShowRewardVideo("GetItem_BlackMarket", () =>
                {
                    slotData.WatchAds(_id);
                    if (slotData.GetAdsWatched(_id) >= infor.CurrencyNum)
                    {
                        player.GetAllRewardType(infor.ItemType, infor.ItemExtendId, infor.ItemNum);
                        DoSold();
                    }
                    else
                    {
                        _txtCurrencyNum.text = string.Format("{0}/{1}", slotData.GetAdsWatched(_id), infor.CurrencyNum);
                    }

                });

            }
            else
            {
                // isEnough takes the result of UseGold or UseGem. The ad branches leave it true,
                // so the shortfall announcement below appears only for coin or gem prices.
                isEnough = infor.CurrencyType == AllCurrency.Coin ? player.UseGold(infor.CurrencyNum) : player.UseGem(infor.CurrencyNum);
                if (isEnough)
                {
                    player.GetAllRewardType(infor.ItemType, infor.ItemExtendId, infor.ItemNum);
                    DoSold();
                }
            }
        }
        else
        {
            if (data.UnlockCurrency == AllCurrency.Ads)
            {
                AdsModify.ShowRewardVideo("UnlockSlot_BlackMarket", () =>
                {
                    slotData.WatchAds(_id);
                    if (slotData.GetAdsWatched(_id) >= data.UnlockNum)
                    {
                        slotData.UnlockSlot(_id);
                        SetSlot(_id);
                    }
                    else
                    {
                        _txtCurrencyNum.text = string.Format("{0}/{1}", slotData.GetAdsWatched(_id), data.UnlockNum);
                    }
                });
            }
            else
            {
                isEnough = data.UnlockCurrency == AllCurrency.Coin ? player.UseGold(data.UnlockNum) : player.UseGem(data.UnlockNum);
                if (isEnough)
                {
                    slotData.UnlockSlot(_id);
                    SetSlot(_id);
                }
            }

        }
        if (!isEnough)
        {
            // Passes the missing currency, cast to TypeReward, along with the message, choosing
            // the item price or the unlock price by isUnlock.
            UIManager.Instance.Announce.StartAnnounce("You don't have enough funds! \nDo you want to get more ?", isUnlock ? (TypeReward)infor.CurrencyType : (TypeReward)data.UnlockCurrency, true);
        }
    }
    /// <summary>
    /// Same flow with the no-ads prices, which are charged only through UseGold for Coin or UseGem
    /// for anything else. A failed payment changes nothing and shows no announcement.
    /// </summary>
    private void BuyWhenAdsDisable(bool isUnlock, PlayerInfo player, BlackMarketSlot data, BlackMarketSlotData slotData, BlackMarketSlotInfor infor)
    {
        bool isEnough;
        if (isUnlock)
        {
            isEnough = infor.NoAdsCurrencyType == AllCurrency.Coin ? player.UseGold(infor.NoAdsCurrencyNum) : player.UseGem(infor.NoAdsCurrencyNum);
            if (isEnough)
            {
                player.GetAllRewardType(infor.ItemType, infor.ItemExtendId, infor.ItemNum);
                DoSold();
            }
        }
        else
        {
            isEnough = data.NoAdsUnlockCurrency == AllCurrency.Coin ? player.UseGold(data.NoAdsUnlockNum) : player.UseGem(data.NoAdsUnlockNum);
            if (isEnough)
            {
                slotData.UnlockSlot(_id);
                SetSlot(_id);
            }
        }
    }
    private void OnBuyClicked()
    {
        var player = MonoService<GameData>.Instance.PlayerInfo;
        var data = MonoService<GameData>.Instance.BlackMarketData.Slot[_id];
        var slotData = MonoService<GameData>.Instance.BlackMarketSlotData;
        // The offer is the SlotInfor entry whose index the saved slot data holds for this slot.
        var infor = data.SlotInfor[slotData.GetSlotInforId(_id)];
        var isUnlock = slotData.CheckUnlock(_id);

        if (Build.IsAdsEnable)
        {
            BuyWhenAdsEnable(isUnlock, player, data, slotData, infor);
        }
        else
        {
            BuyWhenAdsDisable(isUnlock, player, data, slotData, infor);
        }


    }
    private void SetBtnShow(Sprite btnSkin, Sprite currencyIcon, string txtCurrencyNum, Color color)
    {
        _btnBuy.GetComponent<Image>().sprite = btnSkin;
        _currencyIcon.sprite = currencyIcon;
        GameHelper.SetSizeFollowWidth(_currencyIcon, 50);
        _txtCurrencyNum.text = txtCurrencyNum;
        _txtCurrencyNum.color = color;
    }
    /// <summary>
    /// Ads and Coin have their own icons; any other currency uses the gem icon.
    /// </summary>
    private Sprite GetCurrencyIcon(AllCurrency cur)
    {
        switch (cur)
        {
            case AllCurrency.Ads:
                return DataConfig.Instance.AdsSprite;
            case AllCurrency.Coin:
                return DataConfig.Instance.CoinSprite;
            default:
                return DataConfig.Instance.GemSprite;
        }
    }
    /// <summary>
    /// The button is hidden once the slot is sold. Coin prices get the yellow skin and
    /// dollar-coloured text, and other currencies get the blue skin and blue text. Ad prices show
    /// progress as watched/required, e.g. 2/5, while no-ads prices always show the plain amount.
    /// </summary>
    private void SetBtn(BlackMarketSlotInfor infor, BlackMarketSlot slot, int adsWatched, bool isUnlock)
    {
        _btnBuy.gameObject.SetActive(!MonoService<GameData>.Instance.BlackMarketSlotData.GetSold(_id));
        Sprite btnSkin;
        Sprite currencyIcon;
        string txtCurrencyNum;
        Color color;
        if (Build.IsAdsEnable)
        {
            if (isUnlock)
            {
                btnSkin = infor.CurrencyType == AllCurrency.Coin ? DataConfig.Instance.BtnActiveYellow : DataConfig.Instance.BtnActiveBlue;
                currencyIcon = GetCurrencyIcon(infor.CurrencyType);
                txtCurrencyNum = infor.CurrencyType == AllCurrency.Ads ? string.Format("{0}/{1}", adsWatched, infor.CurrencyNum) : infor.CurrencyNum.ToString();
                color = infor.CurrencyType == AllCurrency.Coin ? DataConfig.Instance.DolarColor : DataConfig.Instance.BlueTxtColor;
            }
            else
            {
                btnSkin = slot.UnlockCurrency == AllCurrency.Coin ? DataConfig.Instance.BtnActiveYellow : DataConfig.Instance.BtnActiveBlue;
                currencyIcon = GetCurrencyIcon(slot.UnlockCurrency);
                txtCurrencyNum = slot.UnlockCurrency == AllCurrency.Ads ? string.Format("{0}/{1}", adsWatched, slot.UnlockNum) : slot.UnlockNum.ToString();
                color = slot.UnlockCurrency == AllCurrency.Coin ? DataConfig.Instance.DolarColor : DataConfig.Instance.BlueTxtColor;
            }
        }
        else
        {
            if (isUnlock)
            {
                btnSkin = infor.NoAdsCurrencyType == AllCurrency.Coin ? DataConfig.Instance.BtnActiveYellow : DataConfig.Instance.BtnActiveBlue;
                currencyIcon = GetCurrencyIcon(infor.NoAdsCurrencyType);
                txtCurrencyNum = infor.NoAdsCurrencyNum.ToString();
                color = infor.NoAdsCurrencyType == AllCurrency.Coin ? DataConfig.Instance.DolarColor : DataConfig.Instance.BlueTxtColor;
            }
            else
            {
                btnSkin = slot.NoAdsUnlockCurrency == AllCurrency.Coin ? DataConfig.Instance.BtnActiveYellow : DataConfig.Instance.BtnActiveBlue;
                currencyIcon = GetCurrencyIcon(slot.NoAdsUnlockCurrency);
                txtCurrencyNum = slot.NoAdsUnlockNum.ToString();
                color = slot.NoAdsUnlockCurrency == AllCurrency.Coin ? DataConfig.Instance.DolarColor : DataConfig.Instance.BlueTxtColor;
            }
        }
        SetBtnShow(btnSkin, currencyIcon, txtCurrencyNum, color);
    }
    /// <summary>
    /// Called by the page and after an unlock. It rebinds this widget to slot index id and redraws
    /// everything from the saved state, so repeated calls are harmless.
    /// </summary>
    public void SetSlot(int id)
    {
        _id = id;
        var slot = MonoService<GameData>.Instance.BlackMarketData.Slot[_id];
        var slotData = MonoService<GameData>.Instance.BlackMarketSlotData;
        var infor = slot.SlotInfor[slotData.GetSlotInforId(_id)];
        var isUnlock = slotData.CheckUnlock(_id);

        // A locked slot shows the page's LockSprite at a width of 210 instead of 160, with no item
        // count.
        if (isUnlock)
        {
            _itemIcon.sprite = infor.ItemIcon;
            GameHelper.SetSizeFollowWidth(_itemIcon, 160);
            _txtItemNum.text = infor.ItemNum.ToString();
        }
        else
        {
            _itemIcon.sprite = UIManager.Instance.BlackMarketPage.LockSprite;
            GameHelper.SetSizeFollowWidth(_itemIcon, 210);
            _txtItemNum.text = string.Empty;
        }
        SetBtn(infor, slot, slotData.GetAdsWatched(_id), isUnlock);
        _soldPanel.SetActive(MonoService<GameData>.Instance.BlackMarketSlotData.GetSold(_id));
    }
    /// <summary>
    /// Updates the widget, records the sale, then shakes the slot for time seconds with strength
    /// size on x and y, fading out.
    /// </summary>
    private void DoSold(float time = 0.5f, float size = 20f)
    {
        _btnBuy.gameObject.SetActive(false);
        _soldPanel.SetActive(true);
        MonoService<GameData>.Instance.BlackMarketSlotData.Sold(_id);
        transform.DOShakePosition(time, new Vector3(size, size, 0), 10, 90, false, true);
    }
}
