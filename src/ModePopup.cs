/*
 * Runs a tabbed popup whose content area animates between tabs: the height collapses to zero, the
 * panels swap, then the height grows back. The _stillAnim flag blocks further tab changes until
 * the expansion finishes. Showing fades the background and tabs in and opens tab 0 without a
 * collapse. Hiding fades them out and collapses the content before the base hide runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ModePopup : PageBase
{
    public GameObject FirstBuyContent;
    public Image[] ItemTabs;
    public GameObject[] ItemContents;
    public ContentSizeFitter SizeFitter;
    public RectTransform AllContent;
    public Image Background;
    /// <summary>
    /// Set when a tab change starts and cleared only when OpenPanelAnim completes; while it is set,
    /// ChangePanel returns at once.
    /// </summary>
    private bool _stillAnim;
    [Header("For anim")]
    public Color ColorDeselect;
    public float TimeCloseAndOpen= 0.15f;
    public override void ShowPage()
    {
        Background.DOFade(0.85f, TimeCloseAndOpen);
        ItemTabs.ToList().ForEach(image=>image.DOFade(1,TimeCloseAndOpen));
        ChangePanel(0,true);
        base.ShowPage();
    }

    public void ButtonChangeTab(int index)
    {
        ChangePanel(index);
    }

    void ChangePanel(int index, bool isStart = false)
    {
        if (_stillAnim) return;
        _stillAnim = true;
        // The index must be valid for both arrays. The close lists hold every other panel and
        // every other tab.
        var pnlOpen = ItemContents[index];
        var pnlClose = new List<GameObject>(ItemContents);
            pnlClose.RemoveAt(index);
        
        var tabUse = ItemTabs[index];
        var tabClose = new List<Image>(ItemTabs);
            tabClose.RemoveAt(index);

        if (!isStart)
        {
            ClosePanelAnim(()=>
            {
                pnlOpen.SetActive(true);
                pnlClose.ForEach(o => o.SetActive(false));
            });
            // Tabs animate over twice TimeCloseAndOpen (0.3 s by default), matching the collapse
            // plus the expansion.
            ChangeAnimButton(tabUse, tabClose);
        }
        else
        {
            // On open there is no collapse. The content grows from zero to its current height, and
            // the tabs snap to the deselected state before the chosen tab animates.
            SizeFitter.enabled = true;
            OpenPanelAnim(AllContent.sizeDelta.y);
            
            DeselectAll();
            pnlOpen.SetActive(true);
            pnlClose.ForEach(o => o.SetActive(false));
            
            tabUse.DOSetSizeFollowWidth(150, TimeCloseAndOpen).SetEase(Ease.OutCubic);
            tabUse.DOColor(Color.white,TimeCloseAndOpen);
  
        }
    }

    private void ClosePanelAnim(Action finishClose)
    {
        // The height is captured before collapsing so the expansion can return to it. The callback
        // runs between the two steps, while the content is at zero height.
        var size = AllContent.sizeDelta.y;
        DOVirtual.Float(size, 0f, TimeCloseAndOpen, value =>
        {
            AllContent.sizeDelta = new Vector2(AllContent.sizeDelta.x, value);
        }).SetEase(Ease.OutCubic).OnComplete(() =>
        {
            finishClose.Invoke();
            OpenPanelAnim(size);
        });
        SizeFitter.enabled = true;
    }
    private void ChangeAnimButton(Image tabUse,List<Image> tabClose)
    {
        tabUse.DOSetSizeFollowWidth(150, TimeCloseAndOpen*2).SetEase(Ease.OutCubic);
        tabUse.DOColor(Color.white,TimeCloseAndOpen*2);
        tabClose.ForEach(image => image.DOSetSizeFollowWidth(120, TimeCloseAndOpen*2).SetEase(Ease.OutCubic));
        tabClose.ForEach(image => image.DOColor(ColorDeselect,TimeCloseAndOpen*2));
    }

    private void OpenPanelAnim(float baseSize)
    {
        DOVirtual.Float(0, baseSize, TimeCloseAndOpen, value =>
        {
            AllContent.sizeDelta = new Vector2(AllContent.sizeDelta.x, value);
        }).SetEase(Ease.OutCubic).OnComplete(() =>
        {
            // The size fitter is turned off once the expansion ends, and the flag is released so
            // the next tab change is accepted.
            SizeFitter.enabled = false;
            _stillAnim = false;
        });
    }
    void DeselectAll()
    {
        for (var i = 0; i < ItemTabs.Length; i++)
        {
            ItemTabs[i].SetSizeFollowWidth(120);
            ItemTabs[i].color = ColorDeselect;
        }
    }
    void DeselectAnimAll()
    {
        var tabClose = new List<Image>(ItemTabs);
        tabClose.ForEach(image=>image.DOSetSizeFollowWidth(120, TimeCloseAndOpen));
        tabClose.ForEach(image=>image.DOColor(ColorDeselect,TimeCloseAndOpen));
        tabClose.ForEach(image=>image.DOFade(0,TimeCloseAndOpen));
  
    }
    public override void HideToBackToPrePage()
    {
        DeselectAnimAll();
        Background.DOFade(0f, TimeCloseAndOpen);
        // base.HideToBackToPrePage runs after the collapse, and then the height is restored to its
        // captured value for the next show.
        ClosePanelAnim(base.HideToBackToPrePage);
    }
}
