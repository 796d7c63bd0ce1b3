/*
 * Sets up a shop panel's sale banner from remote config. CheckHasSale hides the banner and gives
 * child height control back to the layout when both sale texts are empty. For the pairs 20/30 and
 * 30/40 it shows the banner with a holiday icon. In every case it then has each coin shop item
 * refresh its sale badge.
 */
using Sydelio.Common.MiniJSON;
using UnityEngine;
using UnityEngine.UI;
using Vector2 = UnityEngine.Vector2;

public class SettingForSale : MonoBehaviour
{
    [SerializeField] private Image _saleEvent;
    [SerializeField] private VerticalLayoutGroup _shopShow;
    [SerializeField] private RectTransform _content;
    [SerializeField] private Text _txtTime;

    [Header("For setting")]
    [SerializeField] private Sprite _tksgivingIcon;
    [SerializeField] private Sprite _xMasIcon;

    /// <summary>
    /// Editor context-menu fill of the references by child path, so renaming SaleEvent, Content or
    /// SaleEvent/txtTime breaks it.
    /// </summary>
    [ContextMenu("Init")]
    private void Init()
    {
        _saleEvent = transform.Find("SaleEvent").GetComponent<Image>();
        _shopShow = GetComponent<VerticalLayoutGroup>();
        _content = transform.Find("Content").GetComponent<RectTransform>();
        _txtTime = transform.Find("SaleEvent/txtTime").GetComponent<Text>();
    }

    private void Start()
    {
    }

    private void SalePackSetting(Sprite titleIcon)
    {
        _saleEvent.gameObject.SetActive(true);
        // Height control is turned off so the layout keeps the content sizes set below.
        _shopShow.childControlHeight = false;
        _saleEvent.sprite = titleIcon;
        _txtTime.text = RemoteConfigExtra.SaleTime;
        var refRes = UIManager.Instance.GetComponent<CanvasScaler>().referenceResolution;
        // Cross-multiplying compares aspect ratios without dividing: a 1080x1920 screen against a
        // 1080x1920 reference matches and leaves the content alone, while 1440x2960 gives 2764800
        // against 3196800 and resizes it.
        if (Mathf.CeilToInt(Screen.width * refRes.y) != Mathf.CeilToInt(Screen.height * refRes.x))
        {
            _content.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, Screen.width / refRes.x * 1030); //tang kich co cua content cho scroll view
            _content.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, Screen.height / refRes.y * 1041.7f);
        }
    }

    private void CheckHasSale()
    {
        // Any other non-empty pair leaves the banner as it was but still refreshes the items.
        if (RemoteConfigExtra.SaleCoin == string.Empty && RemoteConfigExtra.SaleGem == string.Empty)
        {
            _saleEvent.gameObject.SetActive(false);
            _shopShow.childControlHeight = true;
        }
        else if (RemoteConfigExtra.SaleCoin == "20" && RemoteConfigExtra.SaleGem == "30")
        {
            SalePackSetting(_tksgivingIcon);
        }
        else if (RemoteConfigExtra.SaleCoin == "30" && RemoteConfigExtra.SaleGem == "40")
        {
            SalePackSetting(_xMasIcon);
        }

        for (int i = 0; i < UIManager.Instance.CoinShopPage.LsShopCoinItem.Count; i++)
        {
            UIManager.Instance.CoinShopPage.LsShopCoinItem[i].SetSale();
        }
    }
}
