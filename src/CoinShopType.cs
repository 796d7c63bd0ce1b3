/// <summary>
/// Shop tabs by currency, valued in order: Coin 0, Gem 1, Fuel 2.
/// </summary>
public enum CoinShopType
{
    Coin,
    Gem,
    Fuel
}
