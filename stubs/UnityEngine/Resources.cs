// Stand-in for UnityEngine.Resources: data assets are JSON files under Resources/ beside the program,
// read into ScriptableObject instances; prefabs are the GameObjects that the host holds at their paths;
// a path with neither gives null (LoadAll: an empty array).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, Object> Cache = new Dictionary<string, Object>();
        // Prefab assets outlive the scene: a new start of the program keeps them.
        private static readonly SortedDictionary<string, GameObject> Prefabs = new SortedDictionary<string, GameObject>(StringComparer.Ordinal);

        private static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        public static Object Load(string path, Type type)
        {
            if (Prefabs.TryGetValue(path, out var prefab)) return type.IsInstanceOfType(prefab) ? prefab : null;
            if (Cache.TryGetValue(path, out var cached)) return type.IsInstanceOfType(cached) ? cached : null;
            var file = Path.Combine(Root, path + ".json");
            if (!typeof(ScriptableObject).IsAssignableFrom(type) || !File.Exists(file)) return null;
            var asset = ScriptableObject.Create(type, File.ReadAllText(file));
            asset.name = Path.GetFileName(path);
            Cache[path] = asset;
            return asset;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(GameObject))
                return Prefabs.Where(p => p.Key.StartsWith(path + "/", StringComparison.Ordinal)).Select(p => p.Value).Cast<T>().ToArray();
            var folder = Path.Combine(Root, path);
            if (!Directory.Exists(folder)) return new T[0];
            return Directory.GetFiles(folder, "*.json", SearchOption.AllDirectories)
                .OrderBy(f => f, StringComparer.Ordinal)
                .Select(f => Load<T>(Path.GetRelativePath(Root, f)[..^5].Replace('\\', '/')))
                .Where(a => a != null)
                .ToArray();
        }

        internal static void Clear() => Cache.Clear();

        /// <summary>
        /// The stand-in's own: makes the object (built inactive, so nothing of it woke) a prefab
        /// asset. It leaves the scene, and its root is active as a prefab's is, so its instances
        /// start active; with a path, it is the prefab that the project's Resources folder holds there.
        /// </summary>
        public static void Hold(GameObject prefab, string path = null)
        {
            foreach (var part in prefab.GetComponentsInChildren<Transform>(true)) GameObject.All.Remove(part.gameObject);
            prefab.activeSelfValue = true;
            if (path != null) Prefabs[path] = prefab;
        }
    }
}
