/// <summary>
/// Declares no reward kinds; only the unnamed default value 0 exists.
/// </summary>
public enum EndlessRewardType
{
}
