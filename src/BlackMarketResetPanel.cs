/*
 * Runs two shared countdowns for the black market. One restocks the market each time it runs out,
 * and the other is a cooldown on restocking by watching a reward video. On Start the panel
 * restarts or resumes the restock timer, hooks its label to the tick event, and sets the watch
 * button from the cooldown's state. Each restock resets the saved slot data and redraws the page's
 * slots. OnDestroy takes off the handlers it added.
 */
using Sydelio.Common;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class BlackMarketResetPanel : MonoBehaviour
{
    [SerializeField]
    private Text _txtResetTime;
    [SerializeField]
    private ButtonAnimation _btnWatch;
    [SerializeField]
    private Text _txtAdsResetTime;

    /// <summary>
    /// Fills the serialized references from children found by name; it is run from the editor
    /// context menu.
    /// </summary>
    [ContextMenu("Init")]
    private void Init()
    {
        _txtResetTime = transform.Find("txtReset").GetComponent<Text>();
        _btnWatch = transform.Find("btnWatch").GetComponent<ButtonAnimation>();
        _txtAdsResetTime = _btnWatch.transform.Find("txtAdsReset").GetComponent<Text>();
    }
    void Start()
    {
        SetResetTime();
        SetWatchBtn();
    }
    /// <summary>
    /// The locked state shows the cooldown label and sets the grayscale amount on every child to 1.
    /// The usable state hides the label and sets it to 0.
    /// </summary>
    private void SetWatchBtn(bool isInteractable, bool isActive, float effect)
    {
        _btnWatch.interactable = isInteractable;
        _txtAdsResetTime.gameObject.SetActive(isActive);
        _btnWatch.GetComponentsInChildren<_2dxFX_GrayScale>().ToList().ForEach(a =>
        {
            a._EffectAmount = effect;
        });
    }
    private void SetWatchBtn()
    {
        var resetByAds = MonoService<CountDownController>.Instance.CountDownResetMarketByAds;
        _btnWatch.onClick.AddListener(OnWatchClicked);
        // Each time the cooldown ends, also after a reset by video, the button is usable again.
        resetByAds.OnComplete += OnAdsResetDone;
        if (!resetByAds.Done)
        {
            // The handlers on the shared countdowns are removed when the panel is destroyed.
            resetByAds.OnTick += ShowAdsResetTime;
            SetWatchBtn(false, true, 1f);
        }
        else
        {
            SetWatchBtn(true, false, 0);
        }
    }
    private void OnWatchClicked()
    {
        var resetByAds = MonoService<CountDownController>.Instance.CountDownResetMarketByAds;
        AdsModify.ShowRewardVideo("ResetMarket", () =>
        {
            // This runs only after the video succeeds and restarts the cooldown. The handler is
            // removed before it is added, so repeated resets leave one subscription.
            resetByAds.StartCountDown(true);
            resetByAds.OnTick -= ShowAdsResetTime;
            resetByAds.OnTick += ShowAdsResetTime;
            SetWatchBtn(false, true, 1f);
            ResetMarket();
        });

    }
    private void SetResetTime()
    {
        var resetTime = MonoService<CountDownController>.Instance.CountDownResetMarket;
        // If the timer has already run out, a new period starts and the market restocks at once.
        // Otherwise StartCountDown(false) is called with no restock.
        if (resetTime.Done)
        {
            resetTime.StartCountDown(true);
            resetTime.OnTick += ShowResetTime;
            ResetMarket();
        }
        else
        {
            resetTime.StartCountDown(false);
            resetTime.OnTick += ShowResetTime;
        }
        resetTime.OnComplete += OnResetTimeDone;
    }
    private void ShowResetTime()
    {
        var resetTime = MonoService<CountDownController>.Instance.CountDownResetMarket;
        _txtResetTime.text = string.Format("Reset in: {0}", resetTime.GetTime());
    }
    /// <summary>
    /// When a period ends while the panel exists, a new one starts and the market restocks, so
    /// resets repeat without reopening the panel.
    /// </summary>
    private void OnResetTimeDone()
    {
        MonoService<CountDownController>.Instance.CountDownResetMarket.StartCountDown(true);
        ResetMarket();
    }
    private void ShowAdsResetTime()
    {
        _txtAdsResetTime.text = MonoService<CountDownController>.Instance.CountDownResetMarketByAds.GetTime();
    }
    private void OnAdsResetDone()
    {
        SetWatchBtn(true, false, 0);
    }
    private void OnDestroy()
    {
        var countDowns = MonoService<CountDownController>.Instance;
        countDowns.CountDownResetMarket.OnTick -= ShowResetTime;
        countDowns.CountDownResetMarket.OnComplete -= OnResetTimeDone;
        countDowns.CountDownResetMarketByAds.OnTick -= ShowAdsResetTime;
        countDowns.CountDownResetMarketByAds.OnComplete -= OnAdsResetDone;
    }
    private void ResetMarket()
    {
        MonoService<GameData>.Instance.BlackMarketSlotData.ResetMarket();
        UIManager.Instance.BlackMarketPage.UpdateSlot();
    }
}
