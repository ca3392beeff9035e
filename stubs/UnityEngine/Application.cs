// Stand-in for UnityEngine.Application and Screen: paths and names from environment settings, URLs printed.
using System;
using System.IO;

namespace UnityEngine
{
    public delegate void LogCallback(string condition, string stackTrace, LogType type);

    public static class Application
    {
        public static event LogCallback logMessageReceived;

        /// <summary>GAME_DATA_DIR, else ~/.local/share/towerdefense.</summary>
        public static string persistentDataPath
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                if (string.IsNullOrEmpty(dir))
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "towerdefense");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }
        /// <summary>The player's data folder: the folder the start program runs from.</summary>
        public static string dataPath { get { return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\'); } }
        /// <summary>GAME_COMPANY, as a build's company name; Unity's default otherwise.</summary>
        public static string companyName
        {
            get { return Environment.GetEnvironmentVariable("GAME_COMPANY") ?? "DefaultCompany"; }
        }
        /// <summary>
        /// Always "1.0" in this stub; Unity returns the version set in the player settings.
        /// </summary>
        public static string version { get { return "1.0"; } }
        public static bool isPlaying { get { return true; } }
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        /// <summary>
        /// Language and reachability are fixed values in this stub, while Unity reports those of
        /// the device.
        /// </summary>
        public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        public static int targetFrameRate { get; set; } = -1;
        public static ThreadPriority backgroundLoadingPriority { get; set; }

        public static void OpenURL(string url) { Engine.Print("open url: " + url); }
        /// <summary>
        /// Only sets a flag that ends Engine.Run's loop; Unity's Quit closes the player.
        /// </summary>
        public static void Quit() { Engine.quitRequested = true; }

        internal static void Log(string condition, string stackTrace, LogType type)
        {
            logMessageReceived?.Invoke(condition, stackTrace, type);
        }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1280;
        public static int height { get; private set; } = 720;
        public static int sleepTimeout { get; set; }
        public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
    }
}
