using UnityEngine;

/// <summary>
/// The start menu; its item page is the level map.
/// </summary>
public class StartPage : MonoBehaviour
{
    public SelectLevelPage ItemPage
    {
        get { return UIManager.Instance.SelectLevelPage; }
    }
}
