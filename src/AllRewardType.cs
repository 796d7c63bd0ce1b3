/// <summary>
/// Any reward. The members before Ship mirror TypeReward value for value, because rewards below
/// Ship are cast to TypeReward; Ship and its followers are the large, owned rewards.
/// </summary>
public enum AllRewardType
{
    Coin,
    Gem,
    Fuel,
    Item3,
    Item5,
    Item10,
    Bomb,
    Ship,
    Drone
}
