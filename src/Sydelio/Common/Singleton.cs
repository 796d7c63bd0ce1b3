using UnityEngine;

namespace Sydelio.Common
{
    /// <summary>
    /// A scene object reachable through the static Instance once its Awake has run.
    /// </summary>
    public class Singleton<T> : MonoBehaviour where T : Component
    {
        public static T Instance;

        protected void Awake()
        {
            Instance = this as T;
            OnAwake();
        }

        public virtual void OnAwake()
        {
        }

        protected virtual void OnDestroy()
        {
            if (Instance == this as T) Instance = null;
        }
    }
}
