/*
 * A generic singleton base for object pools. OnAwake creates Pools rooted at this transform, the
 * despawn methods forward to it, and destruction destroys it. Pool is null until OnAwake runs, so
 * overrides call the base first.
 */
using Sydelio.Common;
using UnityEngine;

namespace SpaceShooter
{
    public class BasePool<T> : Singleton<T> where T : Component
    {
        public Pools Pool;

        public override void OnAwake()
        {
            Pool = new Pools(transform);
        }

        private void OnDestroy()
        {
            Pool.Destroy();
        }

        public void Despawn(Transform transform)
        {
            Pool.Despawn(transform);
        }
        public void Despawn(GameObject gameObject)
        {
            Pool.Despawn(gameObject);
        }

        public void DespawnAll()
        {
            Pool.DespawnAll();
        }

    }
}
