using UnityEngine;

namespace Sydelio.Common
{
    /// <summary>
    /// A scene service: Instance is null until the object's Awake has run.
    /// </summary>
    public class MonoService<T> : MonoBehaviour where T : MonoService<T>
    {
        public static T Instance;

        protected void Awake()
        {
            Instance = (T)this;
            OnAwake();
        }

        public virtual void OnAwake()
        {
        }
    }
}
