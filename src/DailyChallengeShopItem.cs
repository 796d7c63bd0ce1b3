/*
 * Shows one reward row of the daily challenge shop, bound to a reward index by SetItem. A purchase
 * spends tickets, grants the reward and refreshes the page's ticket text. It then fires the static
 * UpdateData so every row rechecks its button, and afterwards plays the earned icon or currency
 * effect. A ship or drone the player already owns locks its row, which gets the deactive sprite
 * and can't be bought.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class DailyChallengeShopItem : MonoBehaviour
{
    [SerializeField] private int _id;
    [SerializeField] private Image _icon;
    [SerializeField] private Text _txtEarned;
    [SerializeField] private Text _txtNeeded;
    [SerializeField] private ButtonAnimation _btnBuy;
    [SerializeField] private Image _ticketIcon;
    [SerializeField] private bool _isLock;
    /// <summary>
    /// Shared by all rows; each row subscribes in Start and unsubscribes in OnDestroy, so one
    /// invoke refreshes every live row.
    /// </summary>
    public static Action UpdateData;

    [ContextMenu("Init")]
    private void Init()
    {
        _icon = transform.Find("IconMask/icon").GetComponent<Image>();
        _btnBuy = transform.Find("btnClaim").GetComponent<ButtonAnimation>();
        _txtNeeded = _btnBuy.transform.Find("txtNeeded").GetComponent<Text>();
        _txtEarned = transform.Find("txtEarned").GetComponent<Text>();
        _ticketIcon = _btnBuy.transform.Find("Icon").GetComponent<Image>();
    }

    void Start ()
    {
        _btnBuy.onClick.AddListener(OnBuyClick);
        UpdateData += CheckCanBuy;
    }

    private void OnDestroy()
    {
        UpdateData -= CheckCanBuy;
    }

    public void SetItem(int id)
    {
        _id = id;
        DailyChallengeReward reward = GameData.Instance.DailyChallengeData.Rewards[_id];
        _icon.sprite = reward.Icon;

        // Relies on enum order: Ship and every type after it get a centered icon sized from a
        // width of 170.
        if (reward.Type >= AllRewardType.Ship)
        {
            _icon.rectTransform.anchorMin = _icon.rectTransform.anchorMax = Vector2.one * .5f;
            GameHelper.SetSizeFollowWidth(_icon, 170);
        }
        
        _txtNeeded.text = reward.Needed.ToString();
        _txtEarned.text = reward.Number.ToString();

        // Runs here because the shop calls SetItem right after cloning, before this row's Start
        // has subscribed to UpdateData.
        CheckCanBuy();
    }

    void OnBuyClick()
    {
        var inventory = GameData.Instance.Inventory;
        var reward = GameData.Instance.DailyChallengeData.Rewards[_id];
        var page = UIManager.Instance.DailyChallengePage;
        // The lock test comes first, so by short-circuit UseExTicket is not called for an owned
        // ship or drone.
        if (!_isLock && inventory.UseExTicket(reward.Needed))
        {
            GameData.Instance.PlayerInfo.GetAllRewardType(reward.Type, reward.ExtendId, reward.Number);
            
            page.SetCurTicket();
            // Also rechecks this row, so a ship or drone bought just now shows as locked at once.
            UpdateData?.Invoke();
            // Ship and the types after it use the flying icon; currencies and items use the
            // currency flow.
            if (reward.Type >= AllRewardType.Ship)
            {
                StartCoroutine(page.Shop.MoveEarnedIcon(_icon));
            }
            else
            {
                EffectCurrency.Instance.IconFlow(_icon.transform.position, reward.Number, (TypeReward) reward.Type);
            }
        }
    }

    void SetBtnBuy(Sprite btnIcon, Color buyColor, Sprite ticketIcon)
    {
        _btnBuy.GetComponent<Image>().sprite = btnIcon;
        _txtNeeded.color = buyColor;
        _ticketIcon.sprite = ticketIcon;
    }

    void CheckCanBuy()
    {
        // The lock takes priority over cost. Otherwise the button is active when tickets reach the
        // cost: 3 tickets buy a cost of 3 but not 4.
        var reward = GameData.Instance.DailyChallengeData.Rewards[_id];
        var shop = UIManager.Instance.DailyChallengePage.Shop;
        CheckLock();
        if (_isLock)
        {
            SetBtnBuy(DataConfig.Instance.BtnDeactiveGray, shop.CantBuyColor, shop.CantBuyIcon);
        }
        else if (GameData.Instance.Inventory.DailyChallengeExTicket >= reward.Needed)
        {
            SetBtnBuy(DataConfig.Instance.BtnActiveBlue, shop.CanBuyColor, shop.CanBuyIcon);
        }
        else
        {
            SetBtnBuy(DataConfig.Instance.BtnDeactiveGray, shop.CantBuyColor, shop.CantBuyIcon);
        }
    }

    /// <summary>
    /// If you already have it, lock it
    /// </summary>
    void CheckLock()
    {
        var reward = GameData.Instance.DailyChallengeData.Rewards[_id];
        AircraftData aircraftData = GameData.Instance.CurrentAircraftData;

        // A Level of zero or more counts as owned, so a negative Level leaves the row unlocked;
        // ExtendId picks the ship or drone.
        bool isAlreadyHaveShip = reward.Type == AllRewardType.Ship && aircraftData.Ships[reward.ExtendId].Level >= 0;
        bool isAlreadyHaveDrone = reward.Type == AllRewardType.Drone && aircraftData.Drones[reward.ExtendId].Level >= 0;
                                  
        _isLock = isAlreadyHaveDrone || isAlreadyHaveShip;
    }
}
