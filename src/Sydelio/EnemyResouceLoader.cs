using System.Collections.Generic;
using Sydelio.Common;
using UnityEngine;

namespace Sydelio
{
    /// <summary>
    /// Loads enemy prefabs from Resources by id (id 0 is "Enemy1") and caches them, nulls included.
    /// </summary>
    public class EnemyResouceLoader : Service<EnemyResouceLoader>
    {
        private const string ResourcePath = "Prefabs/Enemies/Enemy";

        private Dictionary<int, GameObject> _enemies;

        private EnemyResouceLoader() { }

        public override void OnAwake()
        {
            _enemies = new Dictionary<int, GameObject>();
        }

        public GameObject GetById(int id)
        {
            if (!_enemies.ContainsKey(id))
                _enemies.Add(id, ResourceLogger.Load<GameObject>(ResourcePath + (id + 1)));
            return _enemies[id];
        }
    }
}
