/// <summary>
/// Declares no named values, so no Halloween item kind is listed.
/// </summary>
public enum HalloweenItemType
{
}
