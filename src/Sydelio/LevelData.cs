using System.Collections.Generic;
using UnityEngine;

namespace Sydelio
{
    /// <summary>
    /// The data asset of one level, loaded from Resources by LevelService and EndlessLevelService:
    /// its waves, played in order.
    /// </summary>
    public class LevelData : ScriptableObject
    {
        public List<WaveData> Waves = new List<WaveData>();
    }
}
