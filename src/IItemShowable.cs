using UnityEngine;

/// <summary>
/// What a list item view shows of a ship, drone or card.
/// </summary>
public interface IItemShowable
{
    int OrderInList { get; }
    Sprite ClassIconShow { get; }
    Sprite IconShow { get; }
    string NameShow { get; }
    string DescriptionShow { get; }
    int NumberStarShow { get; }
    int BorderShow { get; }
    string LevelShow { get; }
    string Info { get; }
    string GetBonusLevel { get; }
    string GetShortInfo { get; }
    bool IsSelected { get; set; }
    CardType CardType { get; }
    bool IsEquip { get; }
    string BuyDescriptionShow { get; }
}
