// Stand-in for Firebase.RemoteConfig: no config server; the values are the ones written in
// remote-config.json under Application.persistentDataPath ({"SaleTitle": "0", ...}); a key with no
// value there reads as Firebase's empty default.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

namespace Firebase.RemoteConfig
{
    public sealed class FirebaseRemoteConfig
    {
        public static FirebaseRemoteConfig DefaultInstance { get; } = new FirebaseRemoteConfig();

        public ConfigValue GetValue(string key)
        {
            var file = Path.Combine(Application.persistentDataPath, "remote-config.json");
            var values = File.Exists(file) ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();
            return new ConfigValue(values.TryGetValue(key, out var value) ? value : string.Empty);
        }
    }

    public readonly struct ConfigValue
    {
        public ConfigValue(string value)
        {
            StringValue = value;
        }

        public string StringValue { get; }
    }
}
