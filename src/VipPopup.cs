using UnityEngine;

/// <summary>
/// VIP offer popup over the home page; the home page's back action closes it.
/// </summary>
public class VipPopup : MonoBehaviour
{
    public void ShowBuyPopup()
    {
        gameObject.SetActive(true);
    }
}
