/// <summary>
/// Here Fuel is 0, Coin 1 and Gem 2, unlike AllRewardType, so values do not match across a cast.
/// </summary>
public enum DataType
{
    Fuel,
    Coin,
    Gem
}
