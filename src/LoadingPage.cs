/*
 * Shows a full-screen loading overlay and holds the UIManager click lock while it is up. Loading
 * plays the Show animation and stores a callback. OnShowLoadingCompleted runs that callback 0.3 s
 * later and plays Hide, and OnHideLoadingCompleted then releases the lock and deactivates the
 * page. OnLoading instead fades the background and text in over 0.5 s, with no callback.
 */
using System;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class LoadingPage : PageBase
{
    public static LoadingPage Instance;
    public bool IsLoading = false;
    public Animator Anim;

    [SerializeField]
    private Image _bg;

    [SerializeField]
    private Text _loading;

    private Action _callBack;

    public override void Awake()
    {
        base.Awake();
        Instance = this;
    }

    /// <summary>
    /// Ignored while a load is running or clicks are locked, so only one callback is ever pending.
    /// </summary>
    public void Loading(Action callBack)
    {
        if (IsLoading)
            return;
        if (UIManager.IsLockClick)
            return;
        UIManager.IsLockClick = true;
        _callBack = callBack;
        IsLoading = true;

        gameObject.SetActive(true);
        Anim.Play("Show", 0, 0);
    }

    public void OnShowLoadingCompleted()
    {
        // SetUpdate(true) runs the delay on unscaled time, so it still fires when Time.timeScale
        // is zero.
        DOVirtual.DelayedCall(0.3f, () =>
        {
            _callBack();

            Anim.Play("Hide", 0, 0);
        }).SetUpdate(true);
    }

    public void OnLoading()
    {
        if (IsLoading)
            return;
        if (UIManager.IsLockClick)
            return;
        UIManager.IsLockClick = true;

        IsLoading = true;
        gameObject.SetActive(true);

        DOVirtual.Float(0, 1, 0.5f, UpdatePage);
    }

    private void UpdatePage(float value)
    {
        var color = Color.white;
        color.a = value;

        _bg.color = color;
        _loading.color = color;
    }

    public void OnHideLoadingCompleted()
    {
        UIManager.IsLockClick = false;
        IsLoading = false;
        gameObject.SetActive(false);
    }
}
