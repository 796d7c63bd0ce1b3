/*
 * A page that passes showing and hiding straight through to PageBase.
 */
using UnityEngine;

public class CommingSoon1Page : PageBase
{
    public override void HideToNextToNewPage()
    {
        base.HideToNextToNewPage();
    }


    public override void ShowPage()
    {
        base.ShowPage();
    }
}
