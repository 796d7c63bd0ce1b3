/// <summary>
/// Player profile page.
/// </summary>
public class ProfilePage : PageBase
{
}
