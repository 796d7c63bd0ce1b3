/// <summary>
/// Event give-away popup.
/// </summary>
public class GiveAwayPopup : PageBase
{
    public void ShowNewYearPopup()
    {
        ShowPage();
    }
}
