/// <summary>
/// Ship, drone and card page; the selected tab tells the item views which equipped index to
/// compare with.
/// </summary>
public class EquipmentPage : PageBase
{
    public static EquipmentType TypeItemSelected;

    public void ButtonChangeTab(EquipmentType type)
    {
        TypeItemSelected = type;
    }
}
