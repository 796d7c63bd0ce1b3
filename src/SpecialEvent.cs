/// <summary>
/// Enum declaring no members, so only its default value 0 exists.
/// </summary>
public enum SpecialEvent
{
}
