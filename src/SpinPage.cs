/// <summary>
/// Lucky spin page.
/// </summary>
public class SpinPage : PageBase
{
}
