/*
 * An empty serializable class that holds no data for a wave.
 */
using System;

[Serializable]
public class ItemsWaveData
{
}
