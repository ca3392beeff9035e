// Stand-in for UnityEngine.Events: UnityEvent with the persistent calls a scene file wires and runtime listeners.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public abstract class UnityEventBase
    {
        internal readonly List<KeyValuePair<Object, string>> persistent = new List<KeyValuePair<Object, string>>();
        internal readonly List<object[]> persistentArgs = new List<object[]>();

        /// <summary>What a scene file holds: a public method of a target object, with its fixed arguments.</summary>
        public void AddPersistentListener(Object target, string methodName, params object[] args)
        {
            persistent.Add(new KeyValuePair<Object, string>(target, methodName));
            persistentArgs.Add(args);
        }

        protected void InvokePersistent()
        {
            for (int i = 0; i < persistent.Count; i++)
            {
                var target = persistent[i].Key;
                if (!target) continue;
                var args = persistentArgs[i];
                var types = Array.ConvertAll(args, a => a == null ? typeof(object) : a.GetType());
                var m = target.GetType().GetMethod(persistent[i].Value, BindingFlags.Instance | BindingFlags.Public, null, types, null)
                    ?? target.GetType().GetMethod(persistent[i].Value, BindingFlags.Instance | BindingFlags.Public);
                try { m.Invoke(target, args); }
                catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            }
        }

        internal object Clone(Dictionary<object, object> map)
        {
            var copy = (UnityEventBase)Activator.CreateInstance(GetType());
            for (int i = 0; i < persistent.Count; i++)
            {
                var target = persistent[i].Key;
                object mapped;
                var args = Array.ConvertAll(persistentArgs[i], a => a != null && map.TryGetValue(a, out mapped) ? mapped : a);
                copy.AddPersistentListener(target != null && map.TryGetValue(target, out mapped) ? (Object)mapped : target, persistent[i].Value, args);
            }
            return copy;
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        event UnityAction listeners;
        /// <summary>
        /// Only AddListener; Unity's UnityEvent also has RemoveListener and RemoveAllListeners.
        /// </summary>
        public void AddListener(UnityAction call) { listeners += call; }
        public void Invoke()
        {
            InvokePersistent();
            listeners?.Invoke();
        }
    }
}
