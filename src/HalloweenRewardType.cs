/// <summary>
/// Names the five reward kinds: coins, gems, fuel, a box, a plane.
/// </summary>
public enum HalloweenRewardType
{
    Coin,
    Gem,
    Fuel,
    Box,
    Plane
}
