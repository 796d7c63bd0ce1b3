/*
 * Shows one discounted item pack at a time from GameData's pack list and moves to the next pack
 * each time the shared fuel countdown finishes. The pack index lives in PlayerPrefs, and every
 * change made through CurrentPack reloads the item slots, prices and buy button. Buying grants
 * every item in the pack and saves inventory and player info.
 */
using Sydelio.Common;
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Quản lý pack item Halloween giảm giá nhiều lần
/// </summary>
public class SpecialHalloween : PageBase
{
    //=================Show item===========
    [Header("Show data")]
    [SerializeField] private SpecialIapItemUI[] _itemsShow;
    [SerializeField] private Text _oldPrice;
    [SerializeField] private Text _newPrice;
    [SerializeField] private Text _currentTime;
    [SerializeField] private Button _buy;

    //=====================Current Data===========
    [Header("Current data")]
    [SerializeField]
    private PackItemIap _pack;
    [SerializeField]
    private int _currentPack;
    /// <summary>
    /// This countdown is borrowed from CountDownController rather than owned; this page both reads
    /// its ticks and restarts it.
    /// </summary>
    private LocalCountDown _countDown;

    /// <summary>
    /// Negative indexes and indexes past the last pack both become 0, so after the last discount
    /// the cycle restarts at the first pack. Every set saves the index and reloads the UI.
    /// </summary>
    private int CurrentPack
    {
        get
        {
            return _currentPack;
        }
        set
        {
            var packs = MonoService<GameData>.Instance.PacksItemData.Packs;
            if (value < 0)
                value = 0;
            if (value >= packs.Count)
                value = 0;
            _currentPack = value;
            PlayerPrefs.SetInt("PackIap", _currentPack);
            LoadData();
        }
    }

    private void Start()
    {
        // The countdown must be fetched before SetupCountDown subscribes to it; LoadIndexPack
        // already draws the saved pack.
        _countDown = MonoService<CountDownController>.Instance.CountDownFuel;
        LoadIndexPack();
        SetupCountDown();
    }

    private void SetupCountDown()
    {
        _countDown.OnTick += () =>
        {
            _currentTime.text = _countDown.GetTimeFull();
        };
        _countDown.OnStateChanged += () =>
        {
            // On completion the index advances, wrapping to 0 past the last pack, and the same
            // countdown restarts, giving the next discount a fresh period.
            if (_countDown.Done)
            {
                CurrentPack++;
                _countDown.StartCountDown(true);
            }
        };
    }

    //===================Pack index===============
    /// <summary>
    /// load lại pack đã lưu
    /// </summary>
    private void LoadIndexPack()
    {
        CurrentPack = PlayerPrefs.GetInt("PackIap", 0);
    }

    /// <summary>
    /// Load lại data khi ban đầu hoặc giảm giá tiếp
    /// </summary>
    private void LoadData()
    {
        _pack = MonoService<GameData>.Instance.PacksItemData.Packs[_currentPack];
        for (int i = 0; i < _itemsShow.Length; i++)
        {
            // Slots beyond the pack's item count, and items with no icon, are cleared by passing
            // null.
            bool isNotNull = i < _pack.Packs.Count && _pack.Packs[i].ItemIcon != null;
            _itemsShow[i].SetupItemUI(isNotNull ? _pack.Packs[i] : null);
        }

        var metaIap = MonoService<UnityIap>.Instance.GetLocalPrice(_pack.Iap, decimal.Parse(_pack.Price.ToString()), "$", "USD");
        // The old price is derived from Percent, the new price as a percentage of the old. For
        // example, 4.99 at Percent 50 gives 9.98, which the ##,### format shows rounded as 10.
        _oldPrice.text = string.Format("{0}{1:##,###} ->", metaIap.symbol, float.Parse(metaIap.localizedPrice.ToString())/_pack.Percent*100);
        _newPrice.text = string.Format("{0}{1:##,###}", metaIap.symbol, metaIap.localizedPrice);
        SetupButtonBuy();
    }

    public void SetupButtonBuy()
    {
        // Ownership is checked against the pack's Iap id; a bought pack leaves the button
        // non-interactive and without listeners.
        var isBoughtPack = MonoService<GameData>.Instance.PlayerInfo.BoughtIapPacks.Contains(_pack.Iap);
        _buy.interactable = !isBoughtPack;
        _buy.onClick.RemoveAllListeners();
        if (!isBoughtPack)
        {
            _buy.onClick.AddListener(() =>
            {
                MonoService<GameData>.Instance.DontLoadAds();
                MonoService<UnityIap>.Instance.Buy(_pack.Iap, () =>
                {
                    for (int i = 0; i < _pack.Packs.Count; i++)
                    {
                        MonoService<GameData>.Instance.AddnewItem(_pack.Packs[i].TypeReward, _pack.Packs[i].Number);
                    }
                    MonoService<GameData>.Instance.SaveInventory();
                    MonoService<GameData>.Instance.SavePlayerInfo();
                    SetupButtonBuy();
                });
            });
        }
    }
}
