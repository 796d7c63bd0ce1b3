/*
 * Lists every daily challenge reward as a shop row and plays the effect for an earned reward.
 * Start fills the list once, reusing the sample row for the first reward and cloning it for the
 * rest. Rows take their buy-state colors and sprites from the public fields here. The earned
 * effect grows a copy of the reward icon, then flies it to the page's back button while shrinking
 * it away.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class DailyChallengeShop : MonoBehaviour
{
    [SerializeField] private DailyChallengeShopItem _sampleItem;
    [SerializeField] private Transform _content;
    [SerializeField] private ScrollRect _shopScroll;
    [SerializeField] private GameObject _earnedPanel;
    [SerializeField] private Image _earnedIcon;
    
    [Header("Can buy")]
    public Color CanBuyColor;
    public Sprite CanBuyIcon;
    
    [Header("Cant buy")]
    public Color CantBuyColor;
    public Sprite CantBuyIcon;
    
    [ContextMenu("Init")]
    private void Init()
    {
        _shopScroll = transform.GetComponent<ScrollRect>();
        _sampleItem = transform.Find("Viewport/Content/ShopItem").GetComponent<DailyChallengeShopItem>();
        _content = transform.Find("Viewport/Content").transform;
        _earnedPanel = transform.Find("EarnedPanel").gameObject;
        _earnedIcon = transform.Find("EarnedIcon").GetComponent<Image>();
    }

    void Start ()
    {
        CreateItem();
    }

    void CreateItem()
    {
        // With no rewards nothing is set, and the sample row keeps its scene contents.
        for (int i = 0; i < GameData.Instance.DailyChallengeData.Rewards.Count; i++)
        {
            if (i == 0)
            {
                _sampleItem.SetItem(i);
            }
            else
            {
                var item = Instantiate(_sampleItem, _content);
                // Clones get their scale reset to one after being parented under the content.
                item.transform.localScale = Vector3.one;
                item.SetItem(i);
            }
        }
        
        // One is the top of a vertical ScrollRect, so the list starts at its first rewards.
        _shopScroll.verticalNormalizedPosition = 1;
    }

    #region Earned icon Animation
    public IEnumerator MoveEarnedIcon(Image earnedIcon, float moveTime = 1, float growTime = 1)
    {
        _earnedIcon.sprite = earnedIcon.sprite;
        _earnedIcon.rectTransform.sizeDelta = earnedIcon.rectTransform.sizeDelta;
        _earnedIcon.gameObject.SetActive(true);
        _earnedPanel.SetActive(true);
        _earnedIcon.transform.position = earnedIcon.transform.position;
        
        // An earlier run leaves the icon at scale zero, so it grows from nothing; the first run
        // starts from its scene scale.
        _earnedIcon.transform.DOScale(Vector3.one, growTime);
        yield return Yielders.Get(growTime);

        _earnedIcon.transform.DOMove(UIManager.Instance.DailyChallengePage.BtnBackTrans.position, moveTime);
        _earnedIcon.transform.DOScale(Vector3.zero, moveTime);
        yield return Yielders.Get(moveTime);

        _earnedPanel.SetActive(false);
        _earnedIcon.gameObject.SetActive(false);
    }
    #endregion

    public void OpenFromShip()
    {
        // Zero is the bottom of the list.
        _shopScroll.verticalNormalizedPosition = 0;
    }
}
