// Stand-in for UnityEngine.Object: Unity's fake null after Destroy, Instantiate with reference remapping, finds.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        readonly int instanceId = ++nextId;
        internal bool destroyed;
        string objectName = "";

        public virtual string name { get { return objectName; } set { objectName = value; } }
        public HideFlags hideFlags { get; set; }
        public int GetInstanceID() { return instanceId; }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
        public override int GetHashCode() { return instanceId; }
        /// <summary>
        /// The type is named without its namespace, so a GameObject prints as "Cube (GameObject)";
        /// Unity's ToString gives the full type name, "Cube (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static void Destroy(Object obj) { Destroy(obj, 0); }
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            if (t <= 0) Engine.destroyQueue.Add(obj);
            else Engine.Post(Time.time + t, () => Destroy(obj));
        }
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { Engine.DestroyNow(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go == null) return;
            Engine.SetScene(go.transform.root.gameObject, Engine.dontDestroyScene);
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate(original, null, false); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate(original, parent, false); }

        static Object Instantiate(Object original, Transform parent, bool worldPositionStays)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is ScriptableObject so) return so.CloneAsset();
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<object, object>();
            GameObject clone;
            Engine.building++;
            try
            {
                clone = Cloner.CloneHierarchy(source, map);
                clone.name = source.name + "(Clone)";
                if (parent != null) clone.transform.SetParent(parent, worldPositionStays);
                else Engine.SetScene(clone, SceneManagement.SceneManager.activeData);
            }
            finally { Engine.building--; }
            Engine.Activate(clone);
            return original is GameObject ? clone : (Object)map[original];
        }

        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var list = new List<T>();
            foreach (var go in Engine.LiveObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (typeof(T) == typeof(GameObject)) { list.Add(go as T); continue; }
                foreach (var c in go.components)
                    if (c is T t && (!(c is Behaviour b) || b.enabled)) list.Add(t);
            }
            return list.ToArray();
        }
    }

    /// <summary>Deep copy of a hierarchy: serialized fields are copied, references inside the hierarchy remapped.</summary>
    static class Cloner
    {
        public static GameObject CloneHierarchy(GameObject source, Dictionary<object, object> map)
        {
            var all = new List<GameObject>();
            Collect(source, all);
            foreach (var go in all)
            {
                var c = new GameObject(go.name, false);
                c.tag = go.tag; c.layer = go.layer;
                c.SetActiveSilently(go.activeSelf);
                map[go] = c;
                map[go.transform] = c.transform;
                foreach (var comp in go.components)
                {
                    if (comp is Transform) continue;
                    var copy = c.AddComponentSilently(comp.GetType());
                    if (comp is Behaviour b) ((Behaviour)copy).enabledField = b.enabled;
                    map[comp] = copy;
                }
            }
            foreach (var go in all)
            {
                var c = (GameObject)map[go];
                var t = go.transform;
                c.transform.localPosition = t.localPosition;
                c.transform.localRotation = t.localRotation;
                c.transform.localScale = t.localScale;
                if (go != source) c.transform.SetParentSilently((Transform)map[t.parent]);
                foreach (var comp in go.components)
                {
                    if (comp is Transform) continue;
                    CopyFields(comp, map[comp], comp.GetType(), map);
                }
            }
            return (GameObject)map[source];
        }

        static void Collect(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (Transform child in go.transform) Collect(child.gameObject, all);
        }

        static void CopyFields(object from, object to, Type type, Dictionary<object, object> map)
        {
            for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!Serialized(f) && !(from is Component && !(from is MonoBehaviour))) continue;
                    f.SetValue(to, CloneValue(f.GetValue(from), map));
                }
        }

        internal static bool Serialized(FieldInfo f)
        {
            if (f.IsNotSerialized || f.IsInitOnly || f.IsLiteral) return false;
            if (f.IsPublic) return true;
            return f.IsDefined(typeof(SerializeField), true) || f.Name.EndsWith(">k__BackingField") && f.IsDefined(typeof(System.Runtime.CompilerServices.CompilerGeneratedAttribute), false) && HasSerializedProperty(f);
        }

        static bool HasSerializedProperty(FieldInfo f)
        {
            string prop = f.Name.Substring(1, f.Name.IndexOf('>') - 1);
            var p = f.DeclaringType.GetProperty(prop, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return p != null && p.IsDefined(typeof(SerializeField), true);
        }

        static object CloneValue(object value, Dictionary<object, object> map)
        {
            if (value == null) return null;
            if (value is Object o) return map.TryGetValue(o, out object m) ? m : value;
            var type = value.GetType();
            // Delegates come through by reference, so a public field holding one is copied to the
            // clone; Unity does not serialize delegate fields, and its clone keeps what its own
            // initializer set.
            if (type.IsPrimitive || type.IsEnum || value is string || value is Delegate) return value;
            if (value is Array arr)
            {
                var copy = Array.CreateInstance(type.GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++) copy.SetValue(CloneValue(arr.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && type.IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(type);
                foreach (var item in list) copy.Add(CloneValue(item, map));
                return copy;
            }
            if (value is Events.UnityEventBase ev) return ev.Clone(map);
            // A reference to a class not marked Serializable is shared with the original here;
            // Unity does not serialize such a field, so its clone keeps the value its own field
            // initializer gives.
            if (type.IsValueType || !type.IsSerializable) return value;
            // Like Unity's serializer: the default constructor when there is one, else no constructor.
            var clone = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(type, true) : System.Runtime.Serialization.FormatterServices.GetUninitializedObject(type);
            CopyFields(value, clone, type, map);
            return clone;
        }
    }
}
