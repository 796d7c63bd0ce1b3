/*
 * Recycles the clones of one prefab. Spawn reuses a waiting clone or makes a new one, then places
 * and activates it. Despawn deactivates the clone and parks it back under Root. Each clone carries
 * a PoolBehaviour that points back to this container.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Sydelio.Common
{
    /// <summary>
    /// The clones of one prefab: spawned ones are active, despawned ones wait inactive under Root.
    /// </summary>
    public class PoolContainer
    {
        private readonly GameObject _prefab;
        private readonly List<PoolBehaviour> _spawned = new List<PoolBehaviour>();
        private readonly Stack<PoolBehaviour> _despawned = new Stack<PoolBehaviour>();
        internal readonly Transform Root;

        internal PoolContainer(GameObject prefab, Transform root)
        {
            _prefab = prefab;
            Root = root;
        }

        public PoolBehaviour Spawn()
        {
            return Spawn(Root, null, null);
        }

        internal PoolBehaviour Spawn(Transform parent, Vector3? position, Quaternion? rotation)
        {
            // Last in, first out: the clone despawned most recently is reused first.
            var clone = _despawned.Count > 0 ? _despawned.Pop() : Create();
            clone.transform.SetParent(parent, false);
            if (position.HasValue) clone.transform.position = position.Value;
            if (rotation.HasValue) clone.transform.rotation = rotation.Value;
            _spawned.Add(clone);
            // Activation comes after parenting and placing, so components enabled here already see
            // the final position.
            clone.gameObject.SetActive(true);
            return clone;
        }

        public void EnsureCapacity(int capacity)
        {
            // Spawned clones count toward the capacity: with 3 spawned, 2 waiting and a capacity
            // of 8, three clones are created.
            while (_spawned.Count + _despawned.Count < capacity)
            {
                _despawned.Push(Create());
            }
        }

        public IEnumerable<PoolBehaviour> GetSpawnedEnumerable()
        {
            // Returns the live list, which changes as clones spawn and despawn.
            return _spawned;
        }

        internal void Despawn(PoolBehaviour clone)
        {
            // A clone that is not currently spawned here is ignored, so despawning it twice never
            // pushes it twice.
            if (!_spawned.Remove(clone)) return;
            clone.gameObject.SetActive(false);
            clone.transform.SetParent(Root, false);
            _despawned.Push(clone);
        }

        internal void DespawnAll()
        {
            // Works over a copy because Despawn removes from _spawned.
            foreach (var clone in _spawned.ToArray())
            {
                Despawn(clone);
            }
        }

        private PoolBehaviour Create()
        {
            var go = Object.Instantiate(_prefab, Root);
            go.SetActive(false);
            // The added PoolBehaviour is how Pools.Despawn later finds this container.
            var clone = go.AddComponent<PoolBehaviour>();
            clone.Container = this;
            return clone;
        }
    }
}
