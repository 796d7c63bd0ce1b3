using DG.Tweening;
using UnityEngine;

/// <summary>
/// Base of every menu page. Shown pages are kept on UIManagerStatic.PageStack, so the back action
/// returns to the page below.
/// </summary>
[RequireComponent(typeof(RectTransform))]
public class PageBase : MonoBehaviour
{
    [SerializeField] protected ButtonAnimation _btnBack;
    [SerializeField] private float _showDuration = 0.2f;

    public virtual void Awake()
    {
        if (_btnBack)
        {
            _btnBack.onClick.AddListener(HideToBackToPrePage);
        }
    }

    /// <summary>
    /// Pushes the page unless it is already on top, activates it and plays the show animation,
    /// which ends in FinishAnim.
    /// </summary>
    public virtual void ShowPage()
    {
        var stack = UIManagerStatic.PageStack;
        if (stack.Count == 0 || stack.Peek() != this)
        {
            stack.Push(this);
        }
        gameObject.SetActive(true);
        transform.localScale = Vector3.one * 0.9f;
        transform.DOScale(Vector3.one, _showDuration).SetUpdate(true).OnComplete(FinishAnim);
    }

    /// <summary>
    /// Hides the page for the one opened over it; the page stays in the stack.
    /// </summary>
    public virtual void HideToNextToNewPage()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Takes the page off the stack, hides it and shows the page below, unless that page is still
    /// shown (a popup closing over it).
    /// </summary>
    public virtual void HideToBackToPrePage()
    {
        var stack = UIManagerStatic.PageStack;
        if (stack.Count > 0 && stack.Peek() == this)
        {
            stack.Pop();
        }
        gameObject.SetActive(false);
        if (stack.Count > 0 && !stack.Peek().gameObject.activeSelf)
        {
            stack.Peek().ShowPage();
        }
    }

    /// <summary>
    /// Called when the show animation ends; pages override it to act once they are fully shown.
    /// </summary>
    public virtual void FinishAnim()
    {
        transform.localScale = Vector3.one;
    }
}
