// Stand-in for UnityEngine.ScriptableObject: a data asset, made blank or read from Resources.
using System;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static ScriptableObject CreateInstance(Type type) => Create(type, null);

        internal static ScriptableObject Create(Type type, string json)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            // Unity leaves a new asset's object fields null; this fills them.
            SceneContent.FillAsset(so);
            if (json != null) JsonUtility.Overwrite(json, so);
            EngineLoop.Send(so, "Awake");
            EngineLoop.Send(so, "OnEnable");
            return so;
        }

        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
    }
}
