/// <summary>
/// Boss battle mode page, opened from the level map.
/// </summary>
public class BossBattlePage : PageBase
{
}
