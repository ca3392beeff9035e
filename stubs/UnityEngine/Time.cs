// Stand-in for UnityEngine.Time: one frame is 0.02 s, deltaTime scaled by timeScale, unscaled clocks beside it.
namespace UnityEngine
{
    public static class Time
    {
        static float frameDelta;
        internal static bool inFixed;
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        /// <summary>
        /// The same as unscaledTime here; in Unity it is the real clock, which also moves within a
        /// frame.
        /// </summary>
        public static float realtimeSinceStartup { get { return unscaledTime; } }
        public static float unscaledDeltaTime { get; private set; }
        public static int frameCount { get; private set; }
        public static float timeScale { get; set; } = 1;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float deltaTime { get { return inFixed ? fixedDeltaTime : frameDelta; } }

        internal static void BeginFrame(float frame)
        {
            frameCount++;
            unscaledDeltaTime = frame;
            unscaledTime += frame;
            frameDelta = frame * timeScale;
            time += frameDelta;
        }
        internal static void Reset()
        {
            time = unscaledTime = unscaledDeltaTime = frameDelta = 0;
            frameCount = 0; timeScale = 1; fixedDeltaTime = 0.02f; inFixed = false;
        }
    }
}
