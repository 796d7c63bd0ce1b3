using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One row of a recycling list: its children are the item views, one per item of the row.
/// </summary>
[RequireComponent(typeof(RectTransform))]
public class GroupRecycle : MonoBehaviour
{
    private Action<IItemShowable> _showData;
    private List<IItemShowable> _items = new List<IItemShowable>();

    public void SetupShowData(Action<IItemShowable> showDataFunc)
    {
        _showData = showDataFunc;
    }

    /// <summary>
    /// Shows the given items on the first children and hides the rest; null shows nothing. The
    /// row index of the data is not needed to show them.
    /// </summary>
    public void ChangeItem(List<IItemShowable> items, int index)
    {
        _items = items == null ? new List<IItemShowable>() : new List<IItemShowable>(items);
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(i < _items.Count);
        }
        UpdateAllItem();
    }

    public void UpdateAllItem()
    {
        if (_showData == null)
            return;
        for (int i = 0; i < _items.Count; i++)
        {
            _showData(_items[i]);
        }
    }
}
