/// <summary>
/// How a Black Market price is paid. Coin and Gem keep the values of TypeReward.Coin and
/// TypeReward.Gem, since prices are cast to TypeReward for the low-funds notice.
/// </summary>
public enum AllCurrency
{
    Coin,
    Gem,
    Ads
}
