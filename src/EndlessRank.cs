/// <summary>
/// Declares no ranks; only the unnamed default value 0 exists.
/// </summary>
public enum EndlessRank
{
}
