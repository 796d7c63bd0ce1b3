using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The promotion packs sold through the store (SpecialHalloween shows them in turn).
/// </summary>
[CreateAssetMenu(fileName = "PacksItemData", menuName = "Datas/PacksItemData")]
public class PacksItemData : ScriptableObject
{
    public List<PackItemIap> Packs = new List<PackItemIap>();
}
