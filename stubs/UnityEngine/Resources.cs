// Stand-in for UnityEngine.Resources and ScriptableObject: data assets are JSON files under the project's Resources/ folder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
        public static ScriptableObject CreateInstance(Type type) { return (ScriptableObject)Activator.CreateInstance(type, true); }
        internal Object CloneAsset() { var c = (ScriptableObject)MemberwiseClone(); c.name = name + "(Clone)"; return c; }
    }

    /// <summary>
    /// Each asset is Resources/&lt;path&gt;.json: {"$type": "ClassName", "field": value, ...}. A reference to another asset
    /// is its path, a sprite or clip is its name, a prefab is the name the start registered it under. A file holding
    /// only a string, another asset's path, is that asset.
    /// </summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        static readonly Dictionary<string, Object> named = new Dictionary<string, Object>();
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        /// <summary>An asset read before the start built a prefab it names is not kept: it is read again later.</summary>
        static bool missingPrefab;

        /// <summary>GAME_RESOURCES, else the nearest Resources/ folder above the running program.</summary>
        static string Root
        {
            get
            {
                string env = Environment.GetEnvironmentVariable("GAME_RESOURCES");
                if (!string.IsNullOrEmpty(env)) return env;
                for (var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); d != null; d = d.Parent)
                    if (Directory.Exists(Path.Combine(d.FullName, "Resources")) && File.Exists(Path.Combine(d.FullName, "Program.sln")))
                        return Path.Combine(d.FullName, "Resources");
                return "Resources";
            }
        }

        /// <summary>Host: a built prefab that assets may name.</summary>
        public static void RegisterPrefab(string name, GameObject prefab) { prefabs[name] = prefab; }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path, Type type)
        {
            path = path.Trim('/');
            if (!cache.TryGetValue(path, out Object asset))
            {
                string file = Path.Combine(Root, path + ".json");
                if (!File.Exists(file)) return null;
                var token = JToken.Parse(File.ReadAllText(file));
                if (token.Type == JTokenType.String) return Load((string)token, type);
                var json = (JObject)token;
                var assetType = FindType((string)json["$type"]);
                if (assetType == null) return null;
                asset = ScriptableObject.CreateInstance(assetType);
                asset.name = Path.GetFileName(path);
                cache[path] = asset;
                bool outer = missingPrefab;
                missingPrefab = false;
                Fill(asset, json);
                if (missingPrefab) cache.Remove(path);
                missingPrefab |= outer;
            }
            return type.IsInstanceOfType(asset) ? asset : null;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            string dir = Path.Combine(Root, path.Trim('/'));
            if (!Directory.Exists(dir)) return new T[0];
            string root = Path.GetFullPath(Root);
            return Directory.GetFiles(dir, "*.json", SearchOption.AllDirectories)
                .Select(f => Path.GetFullPath(f).Substring(root.Length + 1).Replace('\\', '/'))
                .OrderBy(p => p, StringComparer.Ordinal)
                .Select(p => Load(p.Substring(0, p.Length - 5), typeof(T)) as T)
                .Where(a => a != null).Distinct().ToArray();
        }

        internal static void Clear() { cache.Clear(); }

        static Type FindType(string name)
        {
            if (name == null) return null;
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                var t = asm.GetType(name, false);
                if (t != null) return t;
            }
            return null;
        }

        static void Fill(object target, JObject json)
        {
            for (var t = target.GetType(); t != null && t != typeof(ScriptableObject) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!Cloner.Serialized(f)) continue;
                    if (json.TryGetValue(f.Name, out JToken token)) f.SetValue(target, Convert(token, f.FieldType));
                }
        }

        static object Convert(JToken token, Type type)
        {
            if (token == null || token.Type == JTokenType.Null) return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (typeof(Object).IsAssignableFrom(type)) return Reference(token, type);
            if (type.IsArray)
            {
                var items = ((JArray)token).Select(x => Convert(x, type.GetElementType())).ToArray();
                var arr = Array.CreateInstance(type.GetElementType(), items.Length);
                for (int i = 0; i < items.Length; i++) arr.SetValue(items[i], i);
                return arr;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (var x in (JArray)token) list.Add(Convert(x, type.GetGenericArguments()[0]));
                return list;
            }
            if (type.IsEnum) return token.Type == JTokenType.String ? Enum.Parse(type, (string)token) : Enum.ToObject(type, (int)token);
            if (token is JObject obj && !type.IsPrimitive && type != typeof(string))
            {
                object value = Activator.CreateInstance(type, true);
                Fill(value, obj);
                return value;
            }
            return token.ToObject(type);
        }

        static Object Reference(JToken token, Type type)
        {
            if (token is JObject inline)
            {
                var so = ScriptableObject.CreateInstance(type);
                Fill(so, inline);
                return so;
            }
            string name = (string)token;
            if (typeof(ScriptableObject).IsAssignableFrom(type)) return Load(name, type);
            if (typeof(GameObject) == type || typeof(Component).IsAssignableFrom(type))
            {
                if (!prefabs.TryGetValue(name, out GameObject go)) { missingPrefab = true; return null; }
                return type == typeof(GameObject) ? (Object)go : go.GetComponent(type);
            }
            // Any other asset type, such as a sprite or clip, becomes a bare object carrying only
            // its name, one shared instance per type and name, with no content read from any file,
            // unlike Unity's imported asset.
            string key = type.Name + ":" + name;
            if (!named.TryGetValue(key, out Object o))
            {
                o = (Object)Activator.CreateInstance(type, true);
                o.name = name;
                named[key] = o;
            }
            return o;
        }
    }
}
