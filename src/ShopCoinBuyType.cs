/// <summary>
/// Enum with two members, Dolar (0) and Gem (1), for coin shop buying.
/// </summary>
public enum ShopCoinBuyType
{
    Dolar,
    Gem
}
