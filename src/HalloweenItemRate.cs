using System;
using System.Collections.Generic;

/// <summary>
/// Drop weights of the Halloween items, one per item, for waves up to fromWave.
/// </summary>
[Serializable]
public class HalloweenItemRate
{
    public int fromWave;
    public List<float> rates = new List<float>();

    public float[] ToArray()
    {
        return rates.ToArray();
    }
}
