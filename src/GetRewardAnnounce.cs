/*
 * Fills one popup panel in one of two modes: StartAnnounce shows the reward group and
 * NotEnoughCurrency shows the not-enough group, each hiding the other. Both store the action the
 * buttons end with: a reward notice returns the popup to its previous page, and a not-enough
 * notice runs the caller's action. GetMore also ends that way, then opens the coin shop on the tab
 * of the missing currency.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The notice panel of PopupAnnounce: a reward notice, or a not-enough-currency notice that offers
/// the shop.
/// </summary>
public class GetRewardAnnounce : MonoBehaviour
{
    [SerializeField] private PopupAnnounce _popup;

    [Header("Reward")]
    [SerializeField] private GameObject _rewardGroup;
    [SerializeField] private Text _txtMain;
    [SerializeField] private Text _txtDescription;
    [SerializeField] private Image _imgMain;
    [SerializeField] private Text _txtNumber;
    [SerializeField] private Text _txtInfor;
    [SerializeField] private ButtonAnimation _btnClose;

    [Header("Not enough")]
    [SerializeField] private GameObject _notEnoughGroup;
    [SerializeField] private Text _txtNotEnough;
    [SerializeField] private ButtonAnimation _btnGetMore;
    [SerializeField] private ButtonAnimation _btnCancel;

    /// <summary>
    /// One of the two entry points must run before any button is pressed, since Close and GetMore
    /// call this without a check.
    /// </summary>
    private UnityAction _onClose;
    /// <summary>
    /// Only GetMore reads this: Gem and Fuel pick their own tabs, and any other type falls to the
    /// coin tab.
    /// </summary>
    private TypeReward _typeLose;

    private void Awake()
    {
        _btnClose.onClick.AddListener(Close);
        _btnCancel.onClick.AddListener(Close);
        _btnGetMore.onClick.AddListener(GetMore);
    }

    public void StartAnnounce(string main, string description, Sprite sprite, int number, string infor)
    {
        _onClose = _popup.HideToBackToPrePage;
        _rewardGroup.SetActive(true);
        _notEnoughGroup.SetActive(false);
        _txtMain.text = main;
        _txtDescription.text = description;
        _imgMain.sprite = sprite;
        // Each optional part hides when empty: a null sprite hides the image, and a number of 3
        // shows "x3" while 0 or less hides it.
        _imgMain.gameObject.SetActive(sprite != null);
        _txtNumber.text = "x" + number;
        _txtNumber.gameObject.SetActive(number > 0);
        _txtInfor.text = infor;
        _txtInfor.gameObject.SetActive(!string.IsNullOrEmpty(infor));
    }

    public void NotEnoughCurrency(string description, TypeReward type, UnityAction onClose)
    {
        _onClose = onClose;
        _typeLose = type;
        _rewardGroup.SetActive(false);
        _notEnoughGroup.SetActive(true);
        _txtNotEnough.text = description;
    }

    private void Close()
    {
        _onClose();
    }

    /// <summary>
    /// Closes the notice and opens the coin shop on the tab of the missing currency.
    /// </summary>
    private void GetMore()
    {
        _onClose();
        var shop = UIManager.Instance.CoinShopPage;
        shop.ShowPage();
        switch (_typeLose)
        {
            case TypeReward.Gem:
                shop.GemTabClicked();
                break;
            case TypeReward.Fuel:
                shop.FuleTabClicked();
                break;
            default:
                shop.CoinTabClicked();
                break;
        }
    }
}
