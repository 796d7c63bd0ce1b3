using Sydelio.UI;

/// <summary>
/// The page shown while a level is played.
/// </summary>
public class GamePage : PageBase
{
    public BossHpBar BossHpBar;
}
