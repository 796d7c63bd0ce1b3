/// <summary>
/// The bottom-bar buttons that carry a notice badge, in the bar's order.
/// </summary>
public enum KindOfNotiBottomBar
{
    Mission,
    Achieve,
    Home,
    Shop,
    Storage
}
