/// <summary>
/// Pickup ids. Ship pickups carry the ship index plus 2; ItemBase turns Ship into a random owned
/// ship other than the current one.
/// </summary>
public enum ItemID
{
    Bullet,
    Power,
    Ship,
    HalloweenItem
}
