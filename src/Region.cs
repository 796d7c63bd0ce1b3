/// <summary>
/// Declares no named values, so a default Region holds zero.
/// </summary>
public enum Region
{
}
