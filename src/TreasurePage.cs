/// <summary>
/// Treasure box page; the home page hands it the box countdown.
/// </summary>
public class TreasurePage : PageBase
{
    public LocalCountDown CountDownBox { get; set; }
}
