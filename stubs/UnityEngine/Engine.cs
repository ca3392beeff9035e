// Stand-in for the Unity player loop: frame stepping, the lifecycle messages, scenes, Invoke and the host's hooks.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>The host side of the engine: the start program and the tests drive the game through it.</summary>
    public static class Engine
    {
        /// <summary>
        /// Every frame advances exactly this much, unlike Unity, where frame time follows real
        /// elapsed time.
        /// </summary>
        public const float FrameTime = 0.02f;
        public static TextWriter Out = Console.Out;
        /// <summary>Exceptions the game's code threw (Unity logs them and goes on).</summary>
        public static readonly List<Exception> exceptions = new List<Exception>();
        public static bool quitRequested;

        internal static int building;
        internal static SceneData buildingScene;
        internal static readonly SceneData dontDestroyScene = new SceneData("DontDestroyOnLoad") { isLoaded = true };
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Behaviour> startQueue = new List<Behaviour>();
        static readonly List<KeyValuePair<float, Action>> timed = new List<KeyValuePair<float, Action>>();
        static List<Action> posted = new List<Action>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        static readonly Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
        static string pendingLoad;
        static float fixedAccumulator;

        internal class Invocation { public MonoBehaviour target; public string method; public float at; }

        public static void Print(string line) { Out.WriteLine(line); }
        /// <summary>Runs the action on the main thread at the start of the next frame.</summary>
        public static void Post(Action action) { posted.Add(action); }
        internal static void Post(float atTime, Action action) { timed.Add(new KeyValuePair<float, Action>(atTime, action)); }

        // ---------------------------------------------------------------- scenes
        /// <summary>Registers a scene by name; build creates its objects as the scene file would.</summary>
        public static void RegisterScene(string name, Action build) { sceneBuilders[name] = build; }
        internal static void CheckScene(string name)
        {
            if (!sceneBuilders.ContainsKey(name)) throw new ArgumentException("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
        }
        internal static void RequestLoad(string name)
        {
            CheckScene(name);
            pendingLoad = name;
        }

        /// <summary>Loads a scene now (the first scene at boot, or `open SCENE`).</summary>
        public static void LoadScene(string name)
        {
            var old = SceneManager.activeData;
            foreach (var go in objects.Where(g => g.sceneData == old && g.transform.parent == null).ToList()) DestroyNow(go);
            old.isLoaded = false;
            var scene = new SceneData(name);
            SceneManager.activeData = scene;
            building++;
            buildingScene = scene;
            try { sceneBuilders[name](); }
            finally { building--; buildingScene = null; }
            scene.isLoaded = true;
            foreach (var go in objects.Where(g => g.sceneData == scene && g.transform.parent == null).ToList()) Refresh(go);
            SceneManager.RaiseLoaded(new Scene(scene));
        }

        internal static void SetScene(GameObject go, SceneData scene)
        {
            if (go.sceneData == null && scene != null) objects.Add(go);
            if (go.sceneData != null && scene == null) objects.Remove(go);
            go.sceneData = scene;
            foreach (Transform child in go.transform) SetScene(child.gameObject, scene);
        }

        /// <summary>Takes a built object out of the scene: a prefab, never awake, kept across loads.</summary>
        public static GameObject MakePrefab(GameObject go)
        {
            if (go.transform.parent != null) go.transform.SetParentSilently(null);
            SetScene(go, null);
            return go;
        }

        internal static IEnumerable<GameObject> LiveObjects() { return objects.Where(g => !g.destroyed).ToList(); }

        // ---------------------------------------------------------------- lifecycle
        internal static void Activate(GameObject go) { if (building == 0) Refresh(go); }

        internal static void Refresh(GameObject go)
        {
            if (building > 0 || go.destroyed || go.sceneData == null) return;
            bool active = go.activeInHierarchy;
            foreach (var c in go.components.ToArray())
            {
                var b = c as Behaviour;
                if (b == null || c.destroyed) continue;
                var mb = c as MonoBehaviour;
                if (active && !b.awoken)
                {
                    b.awoken = true;
                    if (mb != null) CallMessage(mb, "Awake", null);
                }
                bool run = go.activeInHierarchy && b.enabledField && !c.destroyed;
                if (run && !b.running)
                {
                    b.running = true;
                    b.EngineEnable();
                    if (mb != null) CallMessage(mb, "OnEnable", null);
                    if (!b.started && !startQueue.Contains(b)) startQueue.Add(b);
                }
                else if (!run && b.running)
                {
                    b.running = false;
                    if (mb != null) CallMessage(mb, "OnDisable", null);
                }
                if (mb != null && !go.activeInHierarchy) mb.StopAllCoroutines();
            }
            foreach (Transform child in go.transform.children.ToArray()) Refresh(child.gameObject);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (var c in go.components.ToArray()) DestroyComponent(c);
                go.destroyed = true;
                go.transform.SetParentSilently(null);
                objects.Remove(go);
            }
            else if (obj is Component c)
            {
                DestroyComponent(c);
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c.destroyed) return;
            if (c is Behaviour b)
            {
                var mb = c as MonoBehaviour;
                if (b.running) { b.running = false; if (mb != null) CallMessage(mb, "OnDisable", null); }
                if (mb != null)
                {
                    if (b.awoken) CallMessage(mb, "OnDestroy", null);
                    mb.StopAllCoroutines();
                    invokes.RemoveAll(i => i.target == mb);
                }
            }
            c.destroyed = true;
        }

        static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();
        static MethodInfo FindMethod(Type type, string name)
        {
            string key = type.FullName + "::" + name;
            if (methodCache.TryGetValue(key, out MethodInfo m)) return m;
            for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(x => x.Name == name && x.GetParameters().Length <= 1 && !x.IsGenericMethod)
                    .OrderBy(x => x.GetParameters().Length).FirstOrDefault();
                if (m != null) break;
            }
            methodCache[key] = m;
            return m;
        }

        /// <summary>Calls a message (lifecycle, Invoke, clip event) by name, private ones too; exceptions are logged.</summary>
        public static bool CallMessage(MonoBehaviour target, string name, object arg)
        {
            var m = FindMethod(target.GetType(), name);
            if (m == null) return false;
            try
            {
                var ps = m.GetParameters();
                object result = m.Invoke(target, ps.Length == 0 ? null : new[] { ConvertArg(arg, ps[0].ParameterType) });
                if (result is System.Collections.IEnumerator routine && target.gameObject.activeInHierarchy) target.StartCoroutine(routine);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            return true;
        }

        static object ConvertArg(object arg, Type type)
        {
            if (arg == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(arg)) return arg;
            // A clip event passes its int; the start gives no other argument.
            if (arg is AnimationEvent ev) return type == typeof(int) ? ev.intParameter : ConvertArg(null, type);
            return Convert.ChangeType(arg, type);
        }

        // ---------------------------------------------------------------- frames
        static IEnumerable<Behaviour> Running()
        {
            return objects.ToList().SelectMany(g => g.components.ToList()).OfType<Behaviour>().ToList();
        }

        static void Each(string message)
        {
            foreach (var b in Running())
                if (b is MonoBehaviour mb && b.running && b.started && !b.destroyed) CallMessage(mb, message, null);
        }

        /// <summary>Runs one frame of 0.02 s.</summary>
        public static void Step()
        {
            Time.BeginFrame(FrameTime);
            var now = posted; posted = new List<Action>();
            foreach (var a in now) Run(a);
            foreach (var t in timed.Where(t => t.Key <= Time.time).ToList()) { timed.Remove(t); Run(t.Value); }

            foreach (var b in startQueue.ToList())
            {
                startQueue.Remove(b);
                if (b.running && !b.started && !b.destroyed)
                {
                    b.started = true;
                    if (b is MonoBehaviour mb) CallMessage(mb, "Start", null);
                }
            }

            fixedAccumulator += Time.deltaTime;
            float fixedStep = Time.fixedDeltaTime;
            while (fixedStep > 0 && fixedAccumulator >= fixedStep - 1e-6f)
            {
                fixedAccumulator -= fixedStep;
                Time.inFixed = true;
                Each("FixedUpdate");
                Time.inFixed = false;
            }

            Each("Update");

            foreach (var inv in invokes.Where(i => i.at <= Time.time).OrderBy(i => i.at).ToList())
            {
                if (!invokes.Remove(inv) || inv.target.destroyed) continue;
                CallMessage(inv.target, inv.method, null);
            }

            ResumeCoroutines(false);

            foreach (var b in Running())
                if (b.running && !b.destroyed && !(b is MonoBehaviour)) b.EngineTick();

            Each("LateUpdate");

            GUI.BeginFrame();
            Each("OnGUI");

            ResumeCoroutines(true);

            foreach (var o in destroyQueue.ToList()) DestroyNow(o);
            destroyQueue.Clear();

            foreach (var op in loads.ToList())
            {
                op.Advance();
                if (op.progress >= 0.9f && op.allowSceneActivation)
                {
                    loads.Remove(op);
                    LoadScene(op.sceneName);
                    op.Finish();
                }
            }
            if (pendingLoad != null) { var n = pendingLoad; pendingLoad = null; LoadScene(n); }
            Input.EndFrame();
        }

        static void ResumeCoroutines(bool endOfFrame)
        {
            foreach (var b in Running())
            {
                if (!(b is MonoBehaviour mb) || b.destroyed) continue;
                foreach (var co in mb.coroutines.ToList())
                    if (co.Ready(endOfFrame)) co.Step();
            }
        }

        static void Run(Action a)
        {
            try { a(); } catch (Exception e) { Debug.LogException(e); }
        }

        /// <summary>Runs frames for the given seconds of unscaled time.</summary>
        public static void Run(float seconds)
        {
            int frames = Mathf.Max(1, (int)Math.Round(seconds / FrameTime));
            for (int i = 0; i < frames && !quitRequested; i++) Step();
        }

        /// <summary>Sends OnApplicationFocus to every active script (the window gains or loses focus).</summary>
        public static void Focus(bool focus)
        {
            foreach (var b in Running())
                if (b is MonoBehaviour mb && b.running) CallMessage(mb, "OnApplicationFocus", focus);
        }

        /// <summary>The player closes: OnApplicationQuit, then every object is destroyed.</summary>
        public static void Quit()
        {
            foreach (var b in Running())
                if (b is MonoBehaviour mb && b.running) CallMessage(mb, "OnApplicationQuit", null);
            foreach (var go in objects.Where(g => g.transform.parent == null).ToList()) DestroyNow(go);
            quitRequested = true;
        }

        /// <summary>Destroys every object and resets the clocks, as a fresh start of the player (tests use it).</summary>
        public static void Reset()
        {
            foreach (var go in objects.Where(g => g.transform.parent == null).ToList()) DestroyNow(go);
            objects.Clear(); destroyQueue.Clear(); invokes.Clear(); startQueue.Clear(); timed.Clear(); posted.Clear(); loads.Clear();
            exceptions.Clear();
            pendingLoad = null; quitRequested = false; fixedAccumulator = 0; building = 0; buildingScene = null;
            SceneManager.Reset();
            Time.Reset();
            Input.EndFrame();
            PlayerPrefs.Reload();
            Resources.Clear();
            Social.Reset();
            Store.Billing.Reset(); Advertisements.Advertisement.Reset(); GoogleMobileAds.Api.RewardBasedVideoAd.Reset();
            Facebook.Unity.FB.Reset();
        }
    }
}
