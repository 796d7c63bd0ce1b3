// Stand-in for UnityEngine.PlayerPrefs: kept in a JSON file under Application.persistentDataPath.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static Dictionary<string, object> _values;
        private static string _file;

        private static Dictionary<string, object> Values
        {
            get
            {
                var file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
                if (_values == null || file != _file)
                {
                    _file = file;
                    _values = File.Exists(file) ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(file)) : new Dictionary<string, object>();
                }
                return _values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) && v is long l ? (int)l : defaultValue;

        public static void SetInt(string key, int value) => Set(key, (long)value);

        public static float GetFloat(string key, float defaultValue = 0f) => Values.TryGetValue(key, out var v) && v is double d ? (float)d : defaultValue;

        public static void SetFloat(string key, float value) => Set(key, (double)value);

        public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;

        public static void SetString(string key, string value) => Set(key, value);

        private static void Set(string key, object value)
        {
            Values[key] = value;
            Directory.CreateDirectory(Path.GetDirectoryName(_file));
            // Each set writes the whole file at once, unlike Unity, which keeps changes in memory
            // until PlayerPrefs.Save is called or the application quits.
            File.WriteAllText(_file, JsonConvert.SerializeObject(_values));
        }
    }
}
