// Stand-in for UnityEngine.PlayerPrefs (Unity engine, not available off-device): int, float and string settings kept
// in <data folder>/PlayerPrefs.json (read at Engine.Boot, written on every change and on Save).
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static Dictionary<string, int> _ints = new Dictionary<string, int>();
        private static Dictionary<string, string> _strings = new Dictionary<string, string>();
        private static Dictionary<string, float> _floats = new Dictionary<string, float>();

        private static string FilePath { get { return Path.Combine(Engine.DataFolder, "PlayerPrefs.json"); } }

        internal static void Load()
        {
            _ints = new Dictionary<string, int>();
            _strings = new Dictionary<string, string>();
            _floats = new Dictionary<string, float>();
            if (!File.Exists(FilePath)) return;
            var saved = JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath));
            if (saved.TryGetValue("ints", out var ints)) _ints = ints.Deserialize<Dictionary<string, int>>();
            if (saved.TryGetValue("strings", out var strings)) _strings = strings.Deserialize<Dictionary<string, string>>();
            if (saved.TryGetValue("floats", out var floats)) _floats = floats.Deserialize<Dictionary<string, float>>();
        }

        public static void Save()
        {
            Directory.CreateDirectory(Engine.DataFolder);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(new Dictionary<string, object> { ["ints"] = _ints, ["strings"] = _strings, ["floats"] = _floats }));
        }

        private static void Put<T>(Dictionary<string, T> into, string key, T value)
        {
            _ints.Remove(key); _strings.Remove(key); _floats.Remove(key);
            into[key] = value;
            Save();
        }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return _ints.TryGetValue(key, out var v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { Put(_ints, key, value); }

        public static string GetString(string key, string defaultValue) { return _strings.TryGetValue(key, out var v) ? v : defaultValue; }
        public static void SetString(string key, string value) { Put(_strings, key, value); }

        public static float GetFloat(string key, float defaultValue) { return _floats.TryGetValue(key, out var v) ? v : defaultValue; }
        public static void SetFloat(string key, float value) { Put(_floats, key, value); }

        public static void DeleteKey(string key) { _ints.Remove(key); _strings.Remove(key); _floats.Remove(key); Save(); }

        public static void DeleteAll() { _ints.Clear(); _strings.Clear(); _floats.Clear(); Save(); }
    }
}
