// Stand-in for UnityEngine.PlayerPrefs: kept in persistentDataPath/PlayerPrefs.json, written on every change.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> ints = new Dictionary<string, int>();
            public Dictionary<string, float> floats = new Dictionary<string, float>();
            public Dictionary<string, string> strings = new Dictionary<string, string>();
        }
        static Store store;
        static string storeFile;
        static string file { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }
        static Store Data
        {
            get
            {
                if (store == null || storeFile != file)
                {
                    storeFile = file;
                    store = File.Exists(file) ? JsonConvert.DeserializeObject<Store>(File.ReadAllText(file)) : new Store();
                }
                return store;
            }
        }
        /// <summary>
        /// Private in this stub, while Unity's PlayerPrefs.Save is public; this stub also lacks
        /// Unity's HasKey and DeleteKey.
        /// </summary>
        static void Save() { File.WriteAllText(file, JsonConvert.SerializeObject(store, Formatting.Indented)); }
        static void Clear(string key) { Data.ints.Remove(key); Data.floats.Remove(key); Data.strings.Remove(key); }

        public static void SetInt(string key, int value) { Clear(key); Data.ints[key] = value; Save(); }
        public static void SetFloat(string key, float value) { Clear(key); Data.floats[key] = value; Save(); }
        public static void SetString(string key, string value) { Clear(key); Data.strings[key] = value; Save(); }
        public static int GetInt(string key, int defaultValue) { int v; return Data.ints.TryGetValue(key, out v) ? v : defaultValue; }
        public static float GetFloat(string key, float defaultValue) { float v; return Data.floats.TryGetValue(key, out v) ? v : defaultValue; }
        public static string GetString(string key, string defaultValue) { string v; return Data.strings.TryGetValue(key, out v) ? v : defaultValue; }
        public static void DeleteAll() { store = new Store(); Save(); }

        /// <summary>Host: forget the cache, so the file is read again (a new start of the player).</summary>
        internal static void Reload() { store = null; }
    }
}
