using UnityEngine;

namespace Sydelio.Common
{
    /// <summary>
    /// Marks a pooled clone and sends it back to its container.
    /// </summary>
    public class PoolBehaviour : MonoBehaviour
    {
        internal PoolContainer Container;

        public void Despawn()
        {
            Container.Despawn(this);
        }
    }
}
