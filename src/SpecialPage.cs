/*
 * Runs the special-offers page: a row of tabs with matching content panels that open and close by
 * tweening the height of a shared container. InitData fills the special, loyalty and first-buy
 * slots from GameData on start. Every transition takes UIManager.IsLockClick and only the reopen
 * tween releases it, so clicks during a transition are dropped. Closing the page reuses the same
 * close tween before the base hide.
 */
using DG.Tweening;
using Sydelio.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class SpecialPage : PageBase
{
    public float TimeCloseAndOpen = 0.15f;
    public float Size = 732.0f;

    public GameObject ItemSpecial;
    public GameObject Loyalty;
    public GameObject ItemStart;
    public GameObject FirstBuyContent;
    public Image[] ItemTabs;
    public GameObject[] ItemContents;
    public ContentSizeFitter SizeFitter;
    public RectTransform AllContent;
    public Image Background;
    [Header("For anim")]
    public Color ColorDeselect;
    /// <summary>
    /// Set once the container's full height has been read into Size, so later closes reuse that
    /// first height instead of a mid-animation one.
    /// </summary>
    private bool _isSaveSize;

    [Header("FOR USA QK")]
    [SerializeField] GameObject _tabUSA;
    [SerializeField] GameObject _contentUSA;
    void Start()
    {
        InitData();
        // Requires an exact ordinal match; the USA tab also needs the remote config flag.
        var isUSA = string.Compare(GameData.Region, "USA", StringComparison.Ordinal) == 0;
        _tabUSA.SetActive(isUSA && ConfigByFireBase.IsShowUSADependence);
    }

    /// <summary>
    /// Entry point when the page opens: fades the backdrop to 0.85, restores the tabs that
    /// DeselectAnimAll faded out, then opens the chosen tab without a close step.
    /// </summary>
    public void ButtonOpenFromStart(int index)
    {
        Background.DOFade(0.85f, TimeCloseAndOpen);
        ItemTabs.ToList().ForEach(image => image.DOFade(1, TimeCloseAndOpen));
        ChangePanel(index, true);
        ShowPage();
    }

    public void ButtonChangeTab(int index)
    {
        ChangePanel(index);
    }

    /// <summary>
    /// ItemContents and ItemTabs are matched by index, so index must be valid for both arrays.
    /// </summary>
    void ChangePanel(int index, bool isStart = false)
    {
        if (UIManager.IsLockClick)
        {
            return;
        }
        UIManager.IsLockClick = true;
        var pnlOpen = ItemContents[index];
        var pnlClose = new List<GameObject>(ItemContents);
        pnlClose.RemoveAt(index);

        var buttonUse = ItemTabs[index];
        var buttonClose = new List<Image>(ItemTabs);
        buttonClose.RemoveAt(index);

        if (!isStart)
        {
            // Panels swap only once the container has shrunk to 0, which hides the change; the tab
            // tweens run at twice TimeCloseAndOpen, 0.3 s by default.
            ClosePanelAnim(() =>
            {
                pnlOpen.SetActive(true);
                pnlClose.ForEach(o => o.SetActive(false));
            });
            ChangeAnimButton(buttonUse, buttonClose);
        }
        else
        {
            SizeFitter.enabled = true;
            OpenPanelAnim(AllContent.sizeDelta.y);
            // Tabs snap to the deselected width of 120 and colour, then only the chosen tab grows
            // to 150.
            DeselectAll();
            pnlOpen.SetActive(true);
            pnlClose.ForEach(o => o.SetActive(false));
            buttonUse.DOSetSizeFollowWidth(150, TimeCloseAndOpen).SetEase(Ease.OutCubic);
            buttonUse.DOColor(Color.white, TimeCloseAndOpen);
        }
    }

    /// <summary>
    /// Shrinks the container from the saved height to 0, runs finishClose, then reopens to the same
    /// height, leaving the lock for OpenPanelAnim to release.
    /// </summary>
    void ClosePanelAnim(Action finishClose)
    {
        if (!_isSaveSize)
        {
            Size = AllContent.sizeDelta.y;
            _isSaveSize = true;
        }
        var baseSize = Size;

        DOVirtual.Float(baseSize, 0, TimeCloseAndOpen, (float value) =>
        {
            AllContent.sizeDelta = new Vector2(AllContent.sizeDelta.x, value);
        }).SetEase(Ease.OutCubic).OnComplete(() =>
        {
            finishClose();
            OpenPanelAnim(baseSize);
        });

        SizeFitter.enabled = true;
    }

    void ChangeAnimButton(Image buttonUse, List<Image> buttonClose)
    {
        buttonUse.DOSetSizeFollowWidth(150, TimeCloseAndOpen * 2).SetEase(Ease.OutCubic);
        buttonUse.DOColor(Color.white, TimeCloseAndOpen * 2);
        buttonClose.ForEach(image => image.DOSetSizeFollowWidth(120, TimeCloseAndOpen * 2).SetEase(Ease.OutCubic));
        buttonClose.ForEach(image => image.DOColor(ColorDeselect, TimeCloseAndOpen * 2));
    }

    void OpenPanelAnim(float baseSize)
    {
        DOVirtual.Float(0, baseSize, TimeCloseAndOpen, (float value) =>
        {
            AllContent.sizeDelta = new Vector2(AllContent.sizeDelta.x, value);
        }).SetEase(Ease.OutCubic).OnComplete(() =>
        {
            // Releasing the lock here is what ends every transition started by ChangePanel or
            // HideToBackToPrePage.
            SizeFitter.enabled = false;
            UIManager.IsLockClick = false;
        });
    }

    void DeselectAll()
    {
        for (int i = 0; i < ItemTabs.Length; i++)
        {
            ItemTabs[i].SetSizeFollowWidth(120);
            ItemTabs[i].color = ColorDeselect;
        }
    }

    void DeselectAnimAll()
    {
        var tabs = ItemTabs.ToList();
        tabs.ForEach(image => image.DOSetSizeFollowWidth(120, TimeCloseAndOpen));
        tabs.ForEach(image => image.DOColor(ColorDeselect, TimeCloseAndOpen));
        // Also fades the tabs to transparent, which ButtonOpenFromStart reverses.
        tabs.ForEach(image => image.DOFade(0, TimeCloseAndOpen));
    }

    /// <summary>
    /// Ignored while a transition runs, and takes the lock for its own. After the base hide,
    /// ClosePanelAnim still reopens the content to full height and that reopen clears the lock.
    /// </summary>
    public override void HideToBackToPrePage()
    {
        if (UIManager.IsLockClick)
        {
            return;
        }
        UIManager.IsLockClick = true;
        DeselectAnimAll();
        Background.DOFade(0, TimeCloseAndOpen);
        ClosePanelAnim(() =>
        {
            base.HideToBackToPrePage();
        });
    }

    private void InitData()
    {
        var specialData = MonoService<GameData>.Instance.SpecialData;
        for (int i = 0; i < specialData.SpecialPackages.Count; i++)
        {
            // Existing children of the template's parent are reused, and clones are added only
            // when there are too few, so child i gets package i. Extra children keep their old
            // data.
            if (ItemSpecial.transform.parent.childCount <= i)
            {
                Instantiate(ItemSpecial, ItemSpecial.transform.parent);
            }
            var item = ItemSpecial.transform.parent.GetChild(i).GetComponent<SpecialItemUI>();
            item.Package = specialData.SpecialPackages[i];
        }
        for (int i = 0; i < specialData.LoyaltyPoint.Count; i++)
        {
            if (Loyalty.transform.parent.childCount <= i)
            {
                Instantiate(Loyalty, Loyalty.transform.parent);
            }
            var item = Loyalty.transform.parent.GetChild(i).GetComponent<LoyaltyPointPackage>();
            item.Package = specialData.LoyaltyPoint[i];
        }

        var packageFirstBuy = FirstBuyContent.transform.GetChild(0).GetComponent<SpecialItemUI>();
        // Random.Range with ints excludes the upper bound, so any FirstBuy entry can be picked;
        // the list needs at least one entry.
        packageFirstBuy.Package = specialData.FirstBuy[UnityEngine.Random.Range(0, specialData.FirstBuy.Count)];
    }
}
