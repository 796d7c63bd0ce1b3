/*
 * Shows the boss-battle prize box and its count. On claim it pays the prize, overwrites the saved
 * win record, hides itself and runs the caller's callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetRewardBossBattlePopUp : MonoBehaviour
{
    [SerializeField]
    private Image _imgGift;
    [SerializeField]
    private Text _txtGitCount;
    [SerializeField]
    private Button _btnClaim;

    public void ShowBossBattleAnnounce(GiftWonModeInfo giftWonModeInfo, UnityEngine.Events.UnityAction showPopupResult)
    {
        this.gameObject.SetActive(true);
        ShowRewardBossBattlePopup(giftWonModeInfo, showPopupResult);
    }
    private void ShowRewardBossBattlePopup(GiftWonModeInfo giftWonModeInfo, UnityEngine.Events.UnityAction showPopupResult)
    {
        this.gameObject.SetActive(true);
        // The claim pays only the prize shown now.
        _btnClaim.onClick.RemoveAllListeners();
        // The listener captures this giftWonModeInfo, so the claim pays exactly the prize shown.
        _btnClaim.onClick.AddListener((() => { RecievedGift(giftWonModeInfo); this.gameObject.SetActive(false); showPopupResult.Invoke(); }));
        int kindOfGift = giftWonModeInfo.kindOfGift;
        int giftCount = giftWonModeInfo.giftCount;
        // kindOfGift is stored as an int and compared with the enum values. An unmatched value
        // keeps whatever sprite was there before.
        if (kindOfGift == (int)BossBattleController.KindOfGift.BadBox)
        {
            _imgGift.sprite = DataConfig.Instance.BadBoxSprite;
        }
        else if (kindOfGift == (int)BossBattleController.KindOfGift.NormalBox)
        {
            _imgGift.sprite = DataConfig.Instance.NormalBoxSprite;
        }
        else if (kindOfGift == (int)BossBattleController.KindOfGift.GoodBox)
        {
            _imgGift.sprite = DataConfig.Instance.GoodBoxSprite;
        }
        _txtGitCount.text = "" + giftCount;
    }
    private void RecievedGift(GiftWonModeInfo giftWonModeInfo)
    {
        BossBattleController.ReceiveGiftWinMode(giftWonModeInfo.kindOfGift, giftWonModeInfo.giftCount);
        // Replaces the record saved under "IsWonMode" with one built from (false, 0, 0). This is
        // the same key PopupAnnounce reads before showing this prize.
        PlayerPrefs.SetString("IsWonMode", JsonUtility.ToJson(new GiftWonModeInfo(false, 0, 0)));
    }
}
