using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The ship sale packs, indexed by (int)PackType, the coin bonus of the Dark and Justice packs and
/// the VIP pack's store key.
/// </summary>
[CreateAssetMenu(fileName = "PackData", menuName = "Datas/PackData")]
public class PackData : ScriptableObject
{
    public List<ShipSalePack> ShipSalePacks = new List<ShipSalePack>();
    public CoinBonusPack DarkPack;
    public CoinBonusPack JusticePack;
    public VipPack VipPack;
}

[Serializable]
public class CoinBonusPack
{
    public int CoinBonus;
}

[Serializable]
public class VipPack
{
    public string Key;
}
