/*
 * Loads every LevelData under the Halloween resource folder into a list on awake; Reload replaces
 * the whole list. GetById indexes that list directly, so ids are positions in load order and an id
 * out of range throws.
 */
using System.Collections.Generic;
using Sydelio.Common;

namespace Sydelio
{
    public class EndlessLevelService : Service<EndlessLevelService>
    {
        public const string ResourcePath = "Halloween";
        public const string FullPath = "Assets/SpaceShooter/Resources/" + ResourcePath;

        public List<LevelData> Levels;

        private EndlessLevelService() { }

        public void Reload()
        {
            Levels = new List<LevelData>(ResourceLogger.LoadAll<LevelData>(ResourcePath));
        }

        public override void OnAwake()
        {
            Reload();
        }

        public LevelData GetById(int id)
        {
            return Levels[id];
        }
    }
}
