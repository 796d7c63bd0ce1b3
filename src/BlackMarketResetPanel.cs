using Sydelio.Common;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

/// <summary>
/// Shows the timed market reset and the watch-an-ad reset button with its cooldown.
/// </summary>
public class BlackMarketResetPanel : MonoBehaviour
{
    [SerializeField]
    private Text _txtResetTime;
    [SerializeField]
    private ButtonAnimation _btnWatch;
    [SerializeField]
    private Text _txtAdsResetTime;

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
    private void SetWatchBtn(bool isInteractable, bool isActive, float effect)
    {
        _btnWatch.interactable = isInteractable;
        _txtAdsResetTime.gameObject.SetActive(isActive);
        // Effect amount 1 greys the button out while the ad cooldown runs, and 0 shows it in
        // colour.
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
        resetByAds.OnComplete += () => SetWatchBtn(true, false, 0);
        if (!resetByAds.Done)
        {
            // Handlers are added to the shared countdown and never removed, so each Start adds
            // another tick and complete handler.
            resetByAds.OnTick += () =>
            {
                _txtAdsResetTime.text = resetByAds.GetTime();
            };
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
        // The cooldown restarts and the market resets only after the rewarded video finishes.
        AdsModify.ShowRewardVideo("ResetMarket", () =>
        {
            resetByAds.StartCountDown(true);
            resetByAds.OnTick += () =>
            {
                _txtAdsResetTime.text = resetByAds.GetTime();
            };
            SetWatchBtn(false, true, 1f);
            ResetMarket();
        });

    }
    private void SetResetTime()
    {
        var resetTime = MonoService<CountDownController>.Instance.CountDownResetMarket;
        // If the timer ran out while the panel was not active, the market resets straight away and
        // the timer starts over.
        if (resetTime.Done)
        {
            resetTime.StartCountDown(true);
            resetTime.OnTick += () =>
            {
                _txtResetTime.text = string.Format("Reset in: {0}", resetTime.GetTime());
            };
            ResetMarket();
        }
        else
        {
            // Passing false continues the running timer; passing true starts a new period.
            resetTime.StartCountDown(false);
            resetTime.OnTick += () =>
            {
                _txtResetTime.text = string.Format("Reset in: {0}", resetTime.GetTime());
            };
        }
        // Each time the timer completes it starts a new period and resets the stock, so resets
        // keep repeating while the game runs.
        resetTime.OnComplete += () =>
        {
            resetTime.StartCountDown(true);
            ResetMarket();
        };
    }
    private void ResetMarket()
    {
        MonoService<GameData>.Instance.BlackMarketSlotData.ResetMarket();
        UIManager.Instance.BlackMarketPage.UpdateSlot();
    }
}
