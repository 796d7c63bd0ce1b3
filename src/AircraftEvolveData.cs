using System;

/// <summary>
/// One rank of a ship or drone: the level at which it can evolve to the next rank.
/// </summary>
[Serializable]
public class AircraftEvolveData
{
    public int MaxLvl;

    public AircraftEvolveData()
    {
    }

    public AircraftEvolveData(int maxLvl)
    {
        MaxLvl = maxLvl;
    }
}
