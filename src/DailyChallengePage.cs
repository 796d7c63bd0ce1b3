/*
 * Runs the daily challenge page, toggling an embedded shop and showing the DailyChallengeExTicket
 * count. A back action first closes the shop if it is open. Only a back with the shop closed
 * leaves the page, and if OpenFromShip opened it, the equipment and home pages are then activated
 * again.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class DailyChallengePage : PageBase
{
    /// <summary>
    /// Set by OpenFromShip and cleared on leaving, so the two pages are restored once per such
    /// opening.
    /// </summary>
    private bool _isFromShip = false;
    
    [SerializeField] private ButtonAnimation _btnOpenShop;
    [SerializeField] private Text _exTicketNum;
    public DailyChallengeShop Shop;

    public Transform BtnBackTrans
    {
        get
        {
            return _btnBack.transform;
        }
    }

    [ContextMenu("Init")]
    private void Init()
    {
        _btnOpenShop = transform.Find("Bottom/btnShop").GetComponent<ButtonAnimation>();
        Shop = transform.Find("Shop").GetComponent<DailyChallengeShop>();
        _exTicketNum = transform.Find("Bottom/CurExTicket/Text").GetComponent<Text>();
    }
    
    void Start()
    {
        _btnOpenShop.onClick.AddListener(OnShopClicked);
        SetCurTicket();
    }

    public override void HideToBackToPrePage()
    {
        if (Shop.gameObject.activeInHierarchy)
        {
            _btnOpenShop.gameObject.SetActive(true);
            Shop.gameObject.SetActive(false);
        }
        else
        {
            base.HideToBackToPrePage();

            if (_isFromShip)
            {
                UIManager.Instance.EquipmentPage.gameObject.SetActive(true);
                UIManager.Instance.HomePage.gameObject.SetActive(true);
                _isFromShip = false;
            }
        }
    }

    void OnShopClicked()
    {
        Shop.gameObject.SetActive(true);
        _btnOpenShop.gameObject.SetActive(false);
    }

    public void SetCurTicket()
    {
        // Animates toward the new count over half a second with scrambled numerals; shop items
        // call this after each purchase.
        _exTicketNum.DOText(GameData.Instance.Inventory.DailyChallengeExTicket.ToString(), .5f, false, ScrambleMode.Numerals);
    }

    public void OpenFromShip()
    {
        ShowPage();
        _isFromShip = true;
        Shop.OpenFromShip();
    }
}
