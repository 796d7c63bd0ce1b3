using System.Collections.Generic;
using Sydelio.Common;
using UnityEngine;

namespace Sydelio
{
    /// <summary>
    /// Loads the boss prefabs of Resources/Prefabs/Bosses; ids are positions in the loaded list.
    /// </summary>
    public class BossResouceLoader : Service<BossResouceLoader>
    {
        private const string ResourcePath = "Prefabs/Bosses";

        private List<GameObject> _bosses;

        private BossResouceLoader() { }

        public override void OnAwake()
        {
            _bosses = new List<GameObject>(ResourceLogger.LoadAll<GameObject>(ResourcePath));
        }

        public GameObject GetById(int id)
        {
            return _bosses[id];
        }
    }
}
