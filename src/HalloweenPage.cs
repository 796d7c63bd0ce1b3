/// <summary>
/// Halloween event mode page, opened from the level map.
/// </summary>
public class HalloweenPage : PageBase
{
}
