// Stand-in for the Sydelio cloud backend client and its server: no network; a login by a device id kept in a
// file (it fails while Application.internetReachability is NotReachable), and each user's objects saved by key in a
// JSON file, both under Application.persistentDataPath.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json;
using UnityEngine;

namespace Sydelio
{
    public class SydelioBackend
    {
        private static SydelioBackend _instance;
        private bool _connected;
        private string _userId;

        private SydelioBackend()
        {
        }

        private static string DeviceIdPath => Path.Combine(Application.persistentDataPath, "SydelioDeviceId.txt");
        private static string StorePath => Path.Combine(Application.persistentDataPath, "SydelioBackend.json");

        public static SydelioBackend getInstance() => _instance ??= new SydelioBackend();

        public void Connect() => _connected = true;

        public Task LoginWithDeviceUID()
        {
            if (!_connected || Application.internetReachability == NetworkReachability.NotReachable)
            {
                return Task.FromException(new InvalidOperationException("SydelioBackend: not connected."));
            }
            if (!File.Exists(DeviceIdPath))
            {
                Directory.CreateDirectory(Application.persistentDataPath);
                File.WriteAllText(DeviceIdPath, Guid.NewGuid().ToString("N"));
            }
            _userId = File.ReadAllText(DeviceIdPath).Trim();
            return Task.CompletedTask;
        }

        // The owner is the only user here, so the permissions are taken and need no checking.
        public Task SetPrefObject(string key, object value, ReadPermission read, WritePermession write)
        {
            if (_userId == null)
            {
                return Task.FromException(new InvalidOperationException("SydelioBackend: not logged in."));
            }
            var store = Load();
            if (!store.TryGetValue(_userId, out var objects))
            {
                store[_userId] = objects = new Dictionary<string, string>();
            }
            objects[key] = JsonUtility.ToJson(value);
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(StorePath, JsonConvert.SerializeObject(store, Formatting.Indented));
            return Task.CompletedTask;
        }

        public Task<T> GetPrefObject<T>(string key)
        {
            if (_userId == null)
            {
                return Task.FromException<T>(new InvalidOperationException("SydelioBackend: not logged in."));
            }
            return Task.FromResult(Load().TryGetValue(_userId, out var objects) && objects.TryGetValue(key, out var json)
                ? JsonUtility.FromJson<T>(json)
                : default);
        }

        private static Dictionary<string, Dictionary<string, string>> Load() =>
            File.Exists(StorePath)
                ? JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, string>>>(File.ReadAllText(StorePath))
                : new Dictionary<string, Dictionary<string, string>>();
    }
}
