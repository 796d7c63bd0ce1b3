/*
 * Switches a tab between a selected and a deselected look, swapping its background sprite and
 * title colour from DataConfig.
 */
using UnityEngine;
using UnityEngine.UI;

public class TabScript : MonoBehaviour
{
    [SerializeField] private Image _bg;
    [SerializeField] private Text _txtTitle;
    [SerializeField] private Sprite _selectedSprite;
    [SerializeField] private Sprite _deselectedSprite;

    public void SetSelected()
    {
        _bg.sprite = _selectedSprite;
        _txtTitle.color = DataConfig.Instance.SelectedTxtColor;
        // Moving to last sibling draws the selected tab above the others; deselecting leaves the
        // order unchanged.
        transform.SetAsLastSibling();
    }

    public void SetDeselected()
    {
        _bg.sprite = _deselectedSprite;
        _txtTitle.color = DataConfig.Instance.DeselectedTxtColor;
    }
}
