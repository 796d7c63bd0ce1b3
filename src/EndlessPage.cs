/// <summary>
/// Endless mode page, opened from the level map.
/// </summary>
public class EndlessPage : PageBase
{
}
