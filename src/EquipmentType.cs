/// <summary>
/// Tabs of EquipmentPage, kept in its static TypeItemSelected: Ship 0, Drone 1, Card 2.
/// </summary>
public enum EquipmentType
{
    Ship,
    Drone,
    Card
}
