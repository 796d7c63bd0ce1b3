/*
 * Tabbed shop page that switches between coin, gem and fuel groups. Awake deselects and hides
 * everything, then makes the coin tab and group current. Start fills all three groups from
 * GameData's shop lists, and the coin and gem groups also fill LsShopCoinItem. Each tab button
 * records the chosen kind in the static CoinShopType and goes through SelectTab, which deselects
 * and hides the previous tab and group before showing the new pair.
 */
using System.Collections.Generic;
using Sydelio.Common;
using UnityEngine;

public class CoinShopPage : PageBase
{
    /// <summary>
    /// Filled by CoinShopGroup and GemShopGroup during Init; Ids restart at 0 in each group, so the
    /// same Id can appear twice in this list.
    /// </summary>
    public List<ShopCoinItem> LsShopCoinItem = new List<ShopCoinItem>();
    /// <summary>
    /// Static, so the last chosen tab kind is shared across instances and can be read without a
    /// page reference; Awake does not set it.
    /// </summary>
    public static CoinShopType CoinShopType;

    public TabScript CoinTab;
    public TabScript GemTab;
    public TabScript FuleTab;
    [HideInInspector] public TabScript CurTab;

    public CoinShopGroup CoinShopGroup;
    public GemShopGroup GemShopGroup;
    public FuelShopGroup FuelShopGroup;
    [HideInInspector] public ShopGroupBase CurContent;
    
    public Sprite LightSprite;
    
    [SerializeField] private ButtonAnimation _btnCoin;
    [SerializeField] private ButtonAnimation _btnGem;
    [SerializeField] private ButtonAnimation _btnFuel;

    public override void Awake()
    {
        base.Awake();
        AddBtnAction();
        HideAllContent();
        HideAllTabs();
        CurTab = CoinTab;
        CurContent = CoinShopGroup;
        CoinTab.SetSelected();
        CoinShopGroup.gameObject.SetActive(true);
    }

    private void Start()
    {
        InitShop();
    }

    private void AddBtnAction()
    {
        _btnCoin.onClick.AddListener(CoinTabClicked);
        _btnGem.onClick.AddListener(GemTabClicked);
        _btnFuel.onClick.AddListener(FuleTabClicked);
    }

    public void CoinTabClicked()
    {
        CoinShopType = CoinShopType.Coin;
        SelectTab(CoinTab, CoinShopGroup);
    }

    public void GemTabClicked()
    {
        CoinShopType = CoinShopType.Gem; 
        SelectTab(GemTab, GemShopGroup);
    }

    public void FuleTabClicked()
    {
        
        CoinShopType = CoinShopType.Fuel;  
        SelectTab(FuleTab, FuelShopGroup);
    }

    public void SelectTab(TabScript tab, ShopGroupBase content)
    {
        // Unity's bool check also treats destroyed objects as absent.
        if (CurTab)
        {
            CurTab.SetDeselected();
        }

        if (CurContent)
        {
            CurContent.gameObject.SetActive(false);
        }

        CurTab = tab;
        CurContent = content;
        CurTab.SetSelected();
        CurContent.gameObject.SetActive(true);
        // Moving the tab to the last sibling draws it over its neighbouring tabs.
        CurTab.transform.SetAsLastSibling();
    }

    public void HideAllTabs()
    {
        CoinTab.SetDeselected();
        GemTab.SetDeselected();
        FuleTab.SetDeselected();
    }

    public void HideAllContent()
    {
        CoinShopGroup.gameObject.SetActive(false);
        GemShopGroup.gameObject.SetActive(false);
        FuelShopGroup.gameObject.SetActive(false);
    }

    private void InitShop()
    {
        CoinShopGroup.Init(MonoService<GameData>.Instance.ShopCoinData.Coins);
        GemShopGroup.Init(MonoService<GameData>.Instance.ShopCoinData.Gem);
        FuelShopGroup.Init(MonoService<GameData>.Instance.ShopCoinData.Fule);
    }
}
