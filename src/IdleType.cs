/// <summary>
/// Declares no named values, so no idle kind is listed.
/// </summary>
public enum IdleType
{
}
