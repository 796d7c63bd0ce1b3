/*
 * Hands each USA special package to the slot of the same index at start, stopping at whichever
 * list is shorter.
 */
using Sydelio.Common;
using UnityEngine;

public class USASpecialPackage : MonoBehaviour
{
    public SpecialItemUSAItem[] Items;
    void Start()
    {
        for (int i = 0; i < Items.Length && i < MonoService<GameData>.Instance.SpecialData.SpeciallUSA.Count; i++)
        {
            Items[i].Package = MonoService<GameData>.Instance.SpecialData.SpeciallUSA[i];
        }
    }
}
