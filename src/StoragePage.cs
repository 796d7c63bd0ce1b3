/// <summary>
/// Storage page of the bottom bar.
/// </summary>
public class StoragePage : PageBase
{
}
