/*
 * An announcement page that shows one message at a time through RewardAnnounce and queues later
 * ones. A message requested while one is showing is stored as AnnounceData. When the page is
 * hidden either way, the oldest stored message is shown instead, and the page only closes once the
 * queue is empty. Stored entries with a sprite, a number or a main text replay as reward messages,
 * and the rest as not-enough-currency messages. The page also shows a pending boss-battle prize
 * saved in PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One queued message; TypeLose is used only by the not-enough-currency form.
/// </summary>
[System.Serializable]
public class AnnounceData
{
    public string Main;
    public string Description;
    public Sprite Sprite;
    public int Number;
    public TypeReward TypeLose;
    public string Infor;
}

public class PopupAnnounce : PageBase
{
    public GetRewardAnnounce RewardAnnounce;
    [SerializeField]
    private List<AnnounceData> _cacheAnnounce;

    public List<AnnounceData> CacheAnnounce
    {
        get { return _cacheAnnounce ?? new List<AnnounceData>(); }
        set { _cacheAnnounce = value; }
    }

    [Header("Customize")]
    [Space(20)]
    [SerializeField]
    private GetRewardBossBattlePopUp _getRewardBossBattlePopUp;

    private void Start()
    {
    }
    public void ShowRewardBossBattlePopUp()
    {
        RewardAnnounce.gameObject.SetActive(false);
        // Reads the win record saved under "IsWonMode". When none is found or isWon is false, the
        // page is hidden and nothing is shown.
        var giftWonModeInfo = JsonUtility.FromJson<GiftWonModeInfo>(PlayerPrefs.GetString("IsWonMode"));
        if (giftWonModeInfo == null || !giftWonModeInfo.isWon)
        {
            base.gameObject.SetActive(false);
            return;
        }
        ShowPage();
        _getRewardBossBattlePopUp.ShowBossBattleAnnounce(giftWonModeInfo, HideToBackToPrePage);
    }

    public void StartAnnounce(string main = "", string description = "", Sprite mainObject = null, int number = 0, bool isWait = true, string infor = "")
    {
        // With isWait false the message goes straight onto RewardAnnounce. The replay path below
        // relies on this, so a stored entry is never queued again.
        if (RewardAnnounce.gameObject.activeInHierarchy && isWait)
        {
            CacheAnnounce.Add(new AnnounceData() { Main = main, Description = description, Sprite = mainObject, Number = number, Infor = infor });
        }
        else
        {
            RewardAnnounce.StartAnnounce(main, description, mainObject, number, infor);
            RewardAnnounce.gameObject.SetActive(true);
            ShowPage();
        }
    }

    public void StartAnnounce(string description, TypeReward typeLose, bool isWait = true)
    {
        if (RewardAnnounce.gameObject.activeInHierarchy && isWait)
        {
            CacheAnnounce.Add(new AnnounceData() { Description = description, TypeLose = typeLose });
        }
        else
        {
            // HideToBackToPrePage is passed as the close callback, so closing this message also
            // goes through the queue below.
            RewardAnnounce.NotEnoughCurrency(description, typeLose, HideToBackToPrePage);
            RewardAnnounce.gameObject.SetActive(true);
            ShowPage();
        }
    }
    public override void HideToNextToNewPage()
    {
        if (CacheAnnounce.Count == 0)
        {
            base.HideToNextToNewPage();
        }
        else
        {
            // Shows the oldest entry before removing it, keeping first-in first-out order.
            StartAnnounce(CacheAnnounce[0]);
            CacheAnnounce.RemoveAt(0);
        }
    }
    public override void HideToBackToPrePage()
    {
        if (CacheAnnounce.Count == 0)
        {
            base.HideToBackToPrePage();
        }
        else
        {
            StartAnnounce(CacheAnnounce[0]);
            CacheAnnounce.RemoveAt(0);
        }
    }
    private void StartAnnounce(AnnounceData announceData)
    {
        if (announceData.Sprite != null || announceData.Number != 0 || !string.IsNullOrEmpty(announceData.Main))
        {
            StartAnnounce(announceData.Main, announceData.Description, announceData.Sprite, announceData.Number, false, announceData.Infor);
        }
        else
        {
            StartAnnounce(announceData.Description, announceData.TypeLose, false);
        }
    }
    private void RemoveAll()
    {
        RewardAnnounce.gameObject.SetActive(false);
    }
}
