/*
 * Forwards notification toggles and back-to-home requests to the BottomOverlayViewer set in the
 * inspector.
 */
using UnityEngine;

public class BottomBarController : MonoBehaviour
{
    [SerializeField]
    private BottomOverlayViewer _bottomOverlayViewer;

    public void ShowNotiInBottombar(KindOfNotiBottomBar noti, bool state)
    {
        _bottomOverlayViewer.ShowNotiInButton(noti, state);
    }
    public void BackToHome(PageBase currentPage)
    {
        _bottomOverlayViewer.BackToHome(currentPage);
    }
}
