/*
 * Enables the ScrollRect on this object only when the children of its vertical layout are taller
 * than its own rect, checked once at Start.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TurnStateScroll : MonoBehaviour
{
    private ScrollRect _scroll;
    private RectTransform _sizeShow;
    private VerticalLayoutGroup _group;
    private void Start()
    {
        Init();
        SetOnOffScroll();
    }

    private void SetOnOffScroll()
    {
        int children = _group.transform.childCount;
        // Total height is the children's sizeDelta heights plus the spacing between them, e.g.
        // three 100-high children with spacing 10 give 320; padding is not counted.
        float totalYSizeChildren = (children - 1) * _group.spacing;
        for (int i = 0; i < children; i++)
        {
            RectTransform child = _group.transform.GetChild(i).GetComponent<RectTransform>();
            totalYSizeChildren += child.sizeDelta.y;
        }
    
        bool needScroll = _sizeShow.rect.height < totalYSizeChildren;    
        // The XOR is true only when the needed state differs from the current one, so the
        // coroutine starts only for a change and applies it after 0.05 seconds.
        if (needScroll ^ _scroll.enabled)
        {
            StartCoroutine(TurnOnOffScroll(needScroll));
        }
    }

    private void Init()
    {
        if (!_scroll)
        {
            _scroll = GetComponent<ScrollRect>();
        }

        if (!_group)
        {
            _group = GetComponentInChildren<VerticalLayoutGroup>();
        }

        if (!_sizeShow)
        {
            _sizeShow = GetComponent<RectTransform>();
        }
    }

    private IEnumerator TurnOnOffScroll(bool needScroll)
    {
        yield return Yielders.Get(.05f);
        _scroll.enabled = needScroll;
    }
}
