/*
 * Maps each prefab to its own PoolContainer, created lazily the first time that prefab is asked
 * for. The container gets a new GameObject named after the prefab as its root. The Spawn overloads
 * only choose the parent and placement passed to the container. Despawn reaches the right
 * container through the PoolBehaviour on the object.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Sydelio.Common
{
    /// <summary>
    /// One PoolContainer per prefab, each under its own child of the root (or of the parent given).
    /// </summary>
    public class Pools
    {
        private readonly Transform _root;
        private readonly Dictionary<GameObject, PoolContainer> _containers = new Dictionary<GameObject, PoolContainer>();

        public Pools(Transform root)
        {
            _root = root;
        }

        public Dictionary<GameObject, PoolContainer> GetContainer()
        {
            return _containers;
        }

        public PoolContainer GetPoolContainer(GameObject prefab, Transform parent = null)
        {
            if (!_containers.TryGetValue(prefab, out var container))
            {
                var root = new GameObject(prefab.name).transform;
                // The parent only matters on the first request for a prefab; later calls with
                // another parent get the existing container unchanged.
                root.SetParent(parent ?? _root, false);
                container = new PoolContainer(prefab, root);
                _containers.Add(prefab, container);
            }
            return container;
        }

        public PoolBehaviour Spawn(GameObject prefab)
        {
            return GetPoolContainer(prefab).Spawn();
        }

        public PoolBehaviour Spawn(Transform prefab)
        {
            return Spawn(prefab.gameObject);
        }

        public PoolBehaviour Spawn(GameObject prefab, Transform parent)
        {
            return GetPoolContainer(prefab).Spawn(parent, null, null);
        }

        public PoolBehaviour Spawn(GameObject prefab, Vector3 position, Quaternion rotation)
        {
            var container = GetPoolContainer(prefab);
            // With a position and rotation, the clone is placed under the container's own root.
            return container.Spawn(container.Root, position, rotation);
        }

        public PoolBehaviour Spawn(GameObject prefab, Vector3 position, Transform parent)
        {
            var container = GetPoolContainer(prefab);
            // A null parent falls back to the container's root.
            return container.Spawn(parent ?? container.Root, position, null);
        }

        public void Despawn(Transform transform)
        {
            Despawn(transform.gameObject);
        }

        public void Despawn(GameObject gameObject)
        {
            // Only objects created by a container carry the PoolBehaviour this call relies on.
            gameObject.GetComponent<PoolBehaviour>().Despawn();
        }

        public void DespawnAll()
        {
            foreach (var container in _containers.Values)
            {
                container.DespawnAll();
            }
        }

        public void Destroy()
        {
            foreach (var container in _containers.Values)
            {
                // Unity's bool check skips roots that were already destroyed.
                if (container.Root) Object.Destroy(container.Root.gameObject);
            }
            // After clearing, the next request for a prefab builds a fresh container and root.
            _containers.Clear();
        }
    }
}
