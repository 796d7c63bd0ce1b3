using System;

/// <summary>
/// A boss battle prize waiting to be claimed, saved as JSON under "IsWonMode".
/// </summary>
[Serializable]
public class GiftWonModeInfo
{
    public bool isWon;
    public int kindOfGift;
    public int giftCount;

    public GiftWonModeInfo()
    {
    }

    public GiftWonModeInfo(bool isWon, int kindOfGift, int giftCount)
    {
        this.isWon = isWon;
        this.kindOfGift = kindOfGift;
        this.giftCount = giftCount;
    }
}
