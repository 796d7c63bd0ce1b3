using UnityEngine;

namespace Sydelio
{
    /// <summary>
    /// The data asset of one level, loaded from Resources by LevelService and EndlessLevelService.
    /// </summary>
    public class LevelData : ScriptableObject
    {
    }
}
