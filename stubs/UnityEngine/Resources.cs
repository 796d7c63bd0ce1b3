// Stand-in for UnityEngine.Resources: data assets are JSON files under Resources/ beside the program,
// read into ScriptableObject instances; a path with no file gives null (LoadAll: an empty array).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, Object> Cache = new Dictionary<string, Object>();

        private static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        public static Object Load(string path, Type type)
        {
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
            var folder = Path.Combine(Root, path);
            if (!Directory.Exists(folder)) return new T[0];
            return Directory.GetFiles(folder, "*.json", SearchOption.AllDirectories)
                .OrderBy(f => f, StringComparer.Ordinal)
                .Select(f => Load<T>(Path.GetRelativePath(Root, f)[..^5].Replace('\\', '/')))
                .Where(a => a != null)
                .ToArray();
        }

        internal static void Clear() => Cache.Clear();
    }
}
