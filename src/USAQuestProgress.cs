using Sydelio.Common;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The buy button of the USA pack, which stays usable only while the pack's ship (the sixth) is
/// still locked.
/// </summary>
public class USAQuestProgress : MonoBehaviour
{
    [SerializeField] private Button _buy;

    public void SetUIButton()
    {
        _buy.interactable = MonoService<GameData>.Instance.CurrentAircraftData.Ships[5].Level < 0;
    }
}
