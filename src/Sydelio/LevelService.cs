/*
 * Caches LevelData by zero-based id in a dictionary created in OnAwake, which must run before the
 * other methods. GetById loads on a miss, GetLvlById loads without caching, and LoadAllLevelData
 * adds every loaded level whose index key is free.
 */
using System.Collections.Generic;
using Sydelio.Common;
using UnityEngine;

namespace Sydelio
{
    public class LevelService : Service<LevelService>
    {
        private const string ResourcePath = "Levels";
        public const string FullPath = "Assets/SpaceShooter/Resources/" + ResourcePath;

        public Dictionary<int, LevelData> LevelData;

        private LevelService() { }

        public Dictionary<int, LevelData> LoadAllLevelData()
        {
            var levels = new List<LevelData>(ResourceLogger.LoadAll<LevelData>(ResourcePath));
            for (int i = 0; i < levels.Count; i++)
            {
                // Keys here are positions in the LoadAll result, while GetById keys by file
                // number. Entries line up only when the load order matches the numbering, and keys
                // already present are left as they are.
                if (LevelData.ContainsKey(i)) continue;
                LevelData.Add(i, levels[i]);
            }
            return LevelData;
        }

        public override void OnAwake()
        {
            LevelData = new Dictionary<int, LevelData>();
        }

        public LevelData GetById(int id)
        {
            if (!LevelData.ContainsKey(id))
            {
                // The id is shifted to one-based and padded to two digits: id 0 loads "Level 01",
                // and id 11 loads "Level 12".
                var levelData = ResourceLogger.Load<LevelData>("Levels/Level " + (id + 1).ToString("00"));
                if (levelData != null)
                    LevelData.Add(id, levelData);
            }

            // When the load returned null, nothing was added, so this lookup throws
            // KeyNotFoundException.
            return LevelData[id];
        }

        public LevelData GetLvlById(int id)
        {
            return ResourceLogger.Load<LevelData>("Levels/Level " + (id + 1).ToString("00"));
        }
    }
}
