/// <summary>
/// The bottom-bar buttons that carry a notice badge.
/// </summary>
public enum KindOfNotiBottomBar
{
    Mission,
    Achieve,
    Home
}
