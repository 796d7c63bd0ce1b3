/*
 * On click, opens the pack popup for its configured PackType and turns off the home page's pack
 * display.
 */
using UnityEngine;

public class PackBtn : MonoBehaviour
{
    [SerializeField]
    private PackType _type;
    [SerializeField]
    private ButtonAnimation _btnClick;

    private void Start()
    {
        _btnClick.onClick.AddListener(OnPackClick);
    }

    private void OnPackClick()
    {
        UIManager.Instance.PackPopup.ShowPack(_type);
        UIManager.Instance.HomePage.TurnOffPack();
    }
}
