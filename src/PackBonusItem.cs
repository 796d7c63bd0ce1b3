/*
 * Fills one bonus slot of a pack with an icon, sized through GameHelper to a width of 135, and an
 * optional count.
 */
using UnityEngine;
using UnityEngine.UI;

public class PackBonusItem : MonoBehaviour
{
    [SerializeField]
    private Image _icon;
    [SerializeField]
    private Text _txtNumber;

    public void SetItem(Sprite icon, int number, bool isHasNumber = true)
    {
        _icon.sprite = icon;
        GameHelper.SetSizeFollowWidth(_icon, 135);
        if (isHasNumber)
        {
            _txtNumber.text = number.ToString();
        }
        else
        {
            // Without a count, the text is hidden and the icon moves to the slot's center.
            _txtNumber.gameObject.SetActive(false);
            _icon.transform.localPosition = Vector3.zero;
        }
    }
}
