/// <summary>
/// Daily login reward popup; opened over the home page.
/// </summary>
public class DailyRewardPage : PageBase
{
}
