using System;

/// <summary>
/// One upgrade level of a drone: its power, its price, and its bullet damage and fire rate.
/// </summary>
[Serializable]
public class DroneLevelData
{
    public int CombatPower;
    public int Coin;
    public int Gem;
    public float Dam;
    public float FireRate;
}
