// Stands in for Firebase Realtime Database (Firebase.Database): one JSON tree kept in a file, answering on a later frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Firebase.Database
{
    public class FirebaseDatabase
    {
        private static FirebaseDatabase defaultInstance;

        public static FirebaseDatabase DefaultInstance
        {
            get { return defaultInstance ?? (defaultInstance = new FirebaseDatabase()); }
        }

        public DatabaseReference GetReference(string path)
        {
            // Path segments go unchecked here, while the SDK rejects paths that contain '.', '#',
            // '$', '[' or ']'.
            return new DatabaseReference(DatabaseFile.Split(path));
        }

        /// <summary>The file is always at hand, so there is no connection to open.</summary>
        public void GoOnline()
        {
        }
    }

    /// <summary>A read of a path, optionally ordered by a child's value and limited to the last N.</summary>
    public class Query
    {
        internal readonly string[] path;
        internal string orderByChild;
        internal int limitToLast;

        internal Query(string[] path)
        {
            this.path = path;
        }

        public Query OrderByChild(string path)
        {
            return new Query(this.path) { orderByChild = path, limitToLast = limitToLast };
        }

        public Query LimitToLast(int limit)
        {
            return new Query(path) { orderByChild = orderByChild, limitToLast = limit };
        }

        public Task<DataSnapshot> GetValueAsync()
        {
            // The whole file is read on the next frame and the path is picked out locally, where
            // the SDK fetches the data from its server.
            return DatabaseFile.Later(() => Snapshot(DatabaseFile.Read()));
        }

        /// <summary>Raised on the next frame with the current value, then on the frame after each write under or over this path.</summary>
        public event EventHandler<ValueChangedEventArgs> ValueChanged
        {
            add
            {
                DatabaseFile.listeners.Add(new KeyValuePair<Query, EventHandler<ValueChangedEventArgs>>(this, value));
                Engine.Post(() =>
                {
                    if (DatabaseFile.Listening(this, value)) value(this, new ValueChangedEventArgs(Snapshot(DatabaseFile.Read())));
                });
            }
            remove
            {
                string key = string.Join("/", path);
                for (int i = DatabaseFile.listeners.Count - 1; i >= 0; i--)
                {
                    KeyValuePair<Query, EventHandler<ValueChangedEventArgs>> l = DatabaseFile.listeners[i];
                    if (string.Join("/", l.Key.path) == key && l.Value == value)
                    {
                        DatabaseFile.listeners.RemoveAt(i);
                        break;
                    }
                }
            }
        }

        internal DataSnapshot Snapshot(JToken root)
        {
            string key = path.Length == 0 ? null : path[path.Length - 1];
            JToken node = DatabaseFile.Get(root, path);
            if (orderByChild == null && limitToLast <= 0) return new DataSnapshot(key, node);
            JObject result = new JObject();
            List<JProperty> children = new List<JProperty>();
            if (node is JObject) children.AddRange(((JObject)node).Properties());
            else if (node is JArray)
            {
                JArray array = (JArray)node;
                for (int i = 0; i < array.Count; i++) children.Add(new JProperty(i.ToString(), array[i]));
            }
            children.Sort((a, b) =>
            {
                int c = orderByChild == null ? 0 : DatabaseFile.CompareValues(DatabaseFile.Get(a.Value, DatabaseFile.Split(orderByChild)), DatabaseFile.Get(b.Value, DatabaseFile.Split(orderByChild)));
                return c != 0 ? c : DatabaseFile.CompareKeys(a.Name, b.Name);
            });
            int first = limitToLast > 0 ? Math.Max(0, children.Count - limitToLast) : 0;
            for (int i = first; i < children.Count; i++) result.Add(children[i].Name, children[i].Value.DeepClone());
            return new DataSnapshot(key, result.Count == 0 ? null : result, false);
        }
    }

    public class DatabaseReference : Query
    {
        internal DatabaseReference(string[] path) : base(path)
        {
        }

        public Task SetRawJsonValueAsync(string jsonValue)
        {
            return DatabaseFile.Write(path, () => jsonValue == null ? null : DatabaseFile.Parse(jsonValue));
        }

        public Task SetValueAsync(object value)
        {
            // Any value that Json.NET can serialize is accepted here, whereas the SDK takes only
            // strings, numbers, booleans, lists and dictionaries.
            return DatabaseFile.Write(path, () => value == null ? null : JToken.FromObject(value));
        }

        public Task RemoveValueAsync()
        {
            return DatabaseFile.Write(path, () => null);
        }
    }

    /// <summary>The data at a path when it was read.</summary>
    public class DataSnapshot
    {
        private readonly JToken node;
        private readonly bool sortChildren;

        internal DataSnapshot(string key, JToken node, bool sortChildren = true)
        {
            Key = key;
            this.node = node;
            this.sortChildren = sortChildren;
        }

        /// <summary>The last segment of the path (null at the root).</summary>
        public string Key { get; private set; }

        /// <summary>Null when nothing is stored; a map is a Dictionary&lt;string, object&gt;, a list a List&lt;object&gt;, integers long, other numbers double.</summary>
        public object Value
        {
            get { return ToValue(node); }
        }

        /// <summary>Children ordered by key (a query's children in the query's order).</summary>
        public IEnumerable<DataSnapshot> Children
        {
            get
            {
                List<DataSnapshot> children = new List<DataSnapshot>();
                if (node is JObject)
                {
                    foreach (JProperty p in ((JObject)node).Properties()) children.Add(new DataSnapshot(p.Name, p.Value));
                    if (sortChildren) children.Sort((a, b) => DatabaseFile.CompareKeys(a.Key, b.Key));
                }
                else if (node is JArray)
                {
                    JArray array = (JArray)node;
                    for (int i = 0; i < array.Count; i++) children.Add(new DataSnapshot(i.ToString(), array[i]));
                }
                return children;
            }
        }

        public string GetRawJsonValue()
        {
            return node == null ? null : node.ToString(Formatting.None);
        }

        private static object ToValue(JToken token)
        {
            if (token == null) return null;
            switch (token.Type)
            {
                case JTokenType.Object:
                    Dictionary<string, object> map = new Dictionary<string, object>();
                    foreach (JProperty p in ((JObject)token).Properties()) map[p.Name] = ToValue(p.Value);
                    return map;
                case JTokenType.Array:
                    List<object> list = new List<object>();
                    foreach (JToken t in (JArray)token) list.Add(ToValue(t));
                    return list;
                case JTokenType.Integer: return token.Value<long>();
                case JTokenType.Float: return token.Value<double>();
                case JTokenType.Boolean: return token.Value<bool>();
                case JTokenType.Null: return null;
                default: return token.ToString();
            }
        }
    }

    public class ValueChangedEventArgs : EventArgs
    {
        internal ValueChangedEventArgs(DataSnapshot snapshot)
        {
            Snapshot = snapshot;
        }

        public DataSnapshot Snapshot { get; private set; }
    }

    /// <summary>
    /// The tree's file: FIREBASE_DB, else ~/.local/share/towerdefense/firebase-db.json. It is read
    /// again before each read and written after each write, so two runs share it.
    /// </summary>
    internal static class DatabaseFile
    {
        internal static readonly List<KeyValuePair<Query, EventHandler<ValueChangedEventArgs>>> listeners = new List<KeyValuePair<Query, EventHandler<ValueChangedEventArgs>>>();

        internal static string FilePath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("FIREBASE_DB");
                if (string.IsNullOrEmpty(path))
                {
                    string home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                    path = Path.Combine(home, ".local", "share", "towerdefense", "firebase-db.json");
                }
                return path;
            }
        }

        internal static string[] Split(string path)
        {
            return (path ?? "").Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>Completes the task on the main thread at the start of the next frame.</summary>
        internal static Task<T> Later<T>(Func<T> work)
        {
            TaskCompletionSource<T> source = new TaskCompletionSource<T>();
            // The work runs on the main thread at the start of the next frame, so continuations
            // resume on Unity's thread, unlike the SDK, whose tasks complete on other threads.
            Engine.Post(() =>
            {
                T result;
                try
                {
                    result = work();
                }
                catch (Exception e)
                {
                    source.SetException(e);
                    return;
                }
                source.SetResult(result);
            });
            return source.Task;
        }

        internal static JToken Read()
        {
            string file = FilePath;
            if (!File.Exists(file)) return new JObject();
            string text = File.ReadAllText(file);
            return string.IsNullOrWhiteSpace(text) ? new JObject() : Parse(text);
        }

        /// <summary>Keeps strings as written (no date parsing).</summary>
        internal static JToken Parse(string json)
        {
            using (JsonTextReader reader = new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None })
            {
                return JToken.ReadFrom(reader);
            }
        }

        /// <summary>Replaces the value at path (null removes it), saves the file and tells the listeners.</summary>
        internal static Task Write(string[] path, Func<JToken> value)
        {
            return Later(() =>
            {
                JToken v = value();
                // Each write rereads the file, changes it and saves it again instead of going to a
                // server, so a second run sharing the file sees this write on its next read.
                JToken root = Read();
                if (path.Length == 0) root = v ?? new JObject();
                else Set((JObject)root, path, 0, v);
                Prune(root);
                string file = FilePath;
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
                // Putting the process id in the temporary name keeps two runs that write at once
                // from sharing one temporary file; File.Replace then swaps it in over the old
                // file.
                string temp = file + "." + System.Diagnostics.Process.GetCurrentProcess().Id + ".tmp";
                File.WriteAllText(temp, root.ToString(Formatting.Indented));
                if (File.Exists(file)) File.Replace(temp, file, null);
                else File.Move(temp, file);
                Notify(path, root);
                return true;
            });
        }

        internal static bool Listening(Query query, EventHandler<ValueChangedEventArgs> handler)
        {
            for (int i = 0; i < listeners.Count; i++)
            {
                if (listeners[i].Key == query && listeners[i].Value == handler) return true;
            }
            return false;
        }

        private static void Notify(string[] path, JToken root)
        {
            string written = string.Join("/", path);
            foreach (KeyValuePair<Query, EventHandler<ValueChangedEventArgs>> l in listeners.ToArray())
            {
                string listened = string.Join("/", l.Key.path);
                if (Under(written, listened) || Under(listened, written))
                {
                    ValueChangedEventArgs args = new ValueChangedEventArgs(l.Key.Snapshot(root));
                    Engine.Post(() =>
                    {
                        if (Listening(l.Key, l.Value)) l.Value(l.Key, args);
                    });
                }
            }
        }

        private static bool Under(string path, string ancestor)
        {
            return ancestor.Length == 0 || path == ancestor || path.StartsWith(ancestor + "/", StringComparison.Ordinal);
        }

        internal static JToken Get(JToken node, string[] path)
        {
            for (int i = 0; i < path.Length && node != null; i++)
            {
                if (node is JObject) node = ((JObject)node)[path[i]];
                else if (node is JArray)
                {
                    int index;
                    JArray array = (JArray)node;
                    node = int.TryParse(path[i], out index) && index >= 0 && index < array.Count ? array[index] : null;
                }
                else node = null;
            }
            return node == null || node.Type == JTokenType.Null ? null : node;
        }

        private static void Set(JObject node, string[] path, int i, JToken value)
        {
            string key = path[i];
            if (i == path.Length - 1)
            {
                if (value == null) node.Remove(key);
                else node[key] = value;
                return;
            }
            JObject child = node[key] as JObject;
            if (child == null)
            {
                if (value == null) return;
                child = new JObject();
                node[key] = child;
            }
            Set(child, path, i + 1, value);
        }

        /// <summary>The database keeps no nulls and no empty maps or lists.</summary>
        private static bool Prune(JToken token)
        {
            if (token == null || token.Type == JTokenType.Null) return true;
            JObject obj = token as JObject;
            if (obj != null)
            {
                foreach (JProperty p in new List<JProperty>(obj.Properties()))
                {
                    if (Prune(p.Value)) p.Remove();
                }
                return obj.Count == 0;
            }
            JArray array = token as JArray;
            if (array != null) return array.Count == 0;
            return false;
        }

        /// <summary>The database's key order: integer keys by value first, then the others as strings.</summary>
        internal static int CompareKeys(string a, string b)
        {
            long x, y;
            bool xi = long.TryParse(a, out x), yi = long.TryParse(b, out y);
            if (xi && yi) return x.CompareTo(y);
            if (xi) return -1;
            if (yi) return 1;
            return string.CompareOrdinal(a, b);
        }

        /// <summary>The database's value order for OrderByChild: missing, false, true, numbers, strings, maps.</summary>
        internal static int CompareValues(JToken a, JToken b)
        {
            int ra = Rank(a), rb = Rank(b);
            if (ra != rb) return ra.CompareTo(rb);
            if (ra == 1 || ra == 2) return 0;
            if (ra == 3) return a.Value<double>().CompareTo(b.Value<double>());
            if (ra == 4) return string.CompareOrdinal(a.ToString(), b.ToString());
            return 0;
        }

        private static int Rank(JToken t)
        {
            if (t == null) return 0;
            switch (t.Type)
            {
                case JTokenType.Boolean: return t.Value<bool>() ? 2 : 1;
                case JTokenType.Integer:
                case JTokenType.Float: return 3;
                case JTokenType.String: return 4;
                default: return 5;
            }
        }
    }
}
