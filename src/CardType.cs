/// <summary>
/// Card kinds; None, value 0, is the only member and the default.
/// </summary>
public enum CardType
{
    None
}
