/// <summary>
/// A currency or item that can be granted. Coin, Gem and Fuel share their values with AllCurrency
/// and with the first members of AllRewardType, which are cast to this type.
/// </summary>
public enum TypeReward
{
    Coin,
    Gem,
    Fuel,
    Item3,
    Item5,
    Item10,
    Bomb
}
