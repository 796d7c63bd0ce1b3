using System;
using System.Collections.Generic;

/// <summary>
/// A promotion pack: its store product, its price, the percentage of the full price it sells at,
/// and its items.
/// </summary>
[Serializable]
public class PackItemIap
{
    public string Iap;
    public float Price;
    public float Percent;
    public List<ItemGetIap> Packs = new List<ItemGetIap>();
}
