/// <summary>
/// Enum of three members: Bad (0), Normal (1) and Good (2).
/// </summary>
public enum TreasureType
{
    Bad,
    Normal,
    Good
}
