using Sydelio.Common;
using UnityEngine;

/// <summary>
/// Boss battle mode: the gift boxes a won battle pays out.
/// </summary>
public class BossBattleController : MonoBehaviour
{
    public enum KindOfGift
    {
        BadBox,
        NormalBox,
        GoodBox
    }

    /// <summary>
    /// Adds the won boxes to the inventory and saves it.
    /// </summary>
    public static void ReceiveGiftWinMode(int kindOfGift, int giftCount)
    {
        var inventory = MonoService<GameData>.Instance.Inventory;
        switch ((KindOfGift)kindOfGift)
        {
            case KindOfGift.BadBox:
                inventory.AddTreasure(TreasureType.Bad, giftCount);
                break;
            case KindOfGift.NormalBox:
                inventory.AddTreasure(TreasureType.Normal, giftCount);
                break;
            case KindOfGift.GoodBox:
                inventory.AddTreasure(TreasureType.Good, giftCount);
                break;
        }
        inventory.SaveData();
    }
}
