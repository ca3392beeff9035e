// Stand-in for UnityEngine.SceneManagement: scenes registered by the start program, loaded at once or asynchronously.
using System;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Only Single here; Unity also has Additive.
    /// </summary>
    public enum LoadSceneMode { Single }

    internal class SceneData
    {
        public readonly string name;
        public bool isLoaded;
        public SceneData(string name) { this.name = name; }
    }

    /// <summary>
    /// Carries only name and isLoaded; Unity's Scene also has buildIndex, path and rootCount.
    /// </summary>
    public struct Scene
    {
        readonly SceneData data;
        internal Scene(SceneData data) { this.data = data; }
        public string name { get { return data == null ? null : data.name; } }
        public bool isLoaded { get { return data != null && data.isLoaded; } }
    }

    public static class SceneManager
    {
        internal static SceneData activeData = new SceneData("");
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() { return new Scene(activeData); }
        public static void LoadScene(string sceneName) { Engine.RequestLoad(sceneName); }
        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            Engine.CheckScene(sceneName);
            var op = new AsyncOperation(sceneName);
            Engine.loads.Add(op);
            return op;
        }

        internal static void RaiseLoaded(Scene scene)
        {
            var handler = sceneLoaded;
            if (handler == null) return;
            foreach (UnityAction<Scene, LoadSceneMode> h in handler.GetInvocationList())
            {
                // a handler whose object is destroyed throws in Unity too; it is logged and the others run
                try { h(scene, LoadSceneMode.Single); } catch (Exception e) { Debug.LogException(e); }
            }
        }
        internal static void Reset() { activeData = new SceneData(""); sceneLoaded = null; }
    }
}

namespace UnityEngine
{
    /// <summary>An asynchronous scene load: progress climbs to 0.9 over a few frames, then waits for allowSceneActivation.</summary>
    public class AsyncOperation : YieldInstruction
    {
        internal readonly string sceneName;
        public bool allowSceneActivation { get; set; } = true;
        public float progress { get; private set; }
        public bool isDone { get; private set; }
        internal AsyncOperation(string sceneName) { this.sceneName = sceneName; }
        internal void Advance() { progress = Mathf.Min(0.9f, progress + 0.225f); }
        internal void Finish() { progress = 1; isDone = true; }
    }
}
