/*
 * Forwards notice checks to its MissionUIController and mirrors the IsHaveMission flag into the
 * bottom bar, so setting the property both stores the flag and shows or hides the mission notice.
 */
using UnityEngine;

public class MissionPage : PageBase
{
    [SerializeField] MissionUIController _missionUIController;
    bool isHaveMission;
    public void CheckNotice()
    {
        _missionUIController.CheckNotice();
    }

    public bool IsHaveMission
    {
        get
        {
            return isHaveMission;
        }
        set
        {
            isHaveMission = value;
            UIManager.Instance.BottomControler.ShowNotiInBottombar(KindOfNotiBottomBar.Mission, value);
        }
    }
}
