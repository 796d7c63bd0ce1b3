/*
 * Builds one slot widget for each black-market slot in the game data. The scene's template widget
 * serves as the first slot, and the others are clones placed under the same parent. All slots are
 * refreshed each time the page is enabled.
 */
using System.Collections.Generic;
using UnityEngine;
using Sydelio.Common;
using UnityEngine.UI;

public class BlackMarketPage : PageBase
{
    public Sprite LockSprite;
    [SerializeField]
    private BlackMarketSlotUI _slot;
    [SerializeField]
    private List<BlackMarketSlotUI> _lsSlot;
    private bool _isCreated;
    private void Start()
    {
        CreateSlot();
    }
    private void OnEnable()
    {
        UpdateSlot();
    }
    private void CreateSlot()
    {
        for (int i = 0; i < MonoService<GameData>.Instance.BlackMarketData.Slot.Count; i++)
        {
            if (i == 0)
            {
                _slot.SetSlot(i);
                _lsSlot.Add(_slot);
            }
            else
            {
                var clone = Instantiate(_slot, _slot.transform.parent);
                clone.SetSlot(i);
                _lsSlot.Add(clone);
            }
        }
        _isCreated = true;
    }
    public void UpdateSlot()
    {
        // OnEnable runs before Start the first time the page is enabled, so the refresh waits
        // until the slots exist.
        if (_isCreated)
        {
            for (int i = 0; i < _lsSlot.Count; i++)
            {
                _lsSlot[i].SetSlot(i);
            }
        }
    }
}
