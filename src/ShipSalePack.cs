using System;
using UnityEngine;

/// <summary>
/// A ship sale pack: its base store product, its name, its bonus, the drone it adds and its sale
/// banners.
/// </summary>
[Serializable]
public class ShipSalePack
{
    public string IAP;
    public string PackName;
    public BonusReward BonusReward = new BonusReward();
    /// <summary>
    /// 0-based drone index, for the packs that carry a drone.
    /// </summary>
    public int DroneId;
    public Sprite BigSaleIcon;
    public Sprite SuperSaleIcon;
    public Sprite SpecialSaleIcon;
}

[Serializable]
public class BonusReward
{
    public Sprite Icon;
    public int Number;
}
