using System;

namespace Sydelio.Common
{
    /// <summary>
    /// A plain service made on the first read of Instance through its private constructor.
    /// </summary>
    public class Service<T> where T : Service<T>
    {
        private static T _instance;

        public static T Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = (T)Activator.CreateInstance(typeof(T), true);
                    _instance.OnAwake();
                }
                return _instance;
            }
        }

        public virtual void OnAwake()
        {
        }
    }
}
