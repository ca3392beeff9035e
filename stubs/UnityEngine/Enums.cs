// Stand-in for UnityEngine's plain enums (and SleepTimeout's constants), written for this project's callers.
namespace UnityEngine
{
    // Only the values the code names; each keeps Unity's number.
    public enum KeyCode { Escape = 27 }

    public enum RuntimePlatform { LinuxPlayer = 13 }

    public enum SystemLanguage { English = 10 }

    public enum NetworkReachability { NotReachable = 0, ReachableViaLocalAreaNetwork = 2 }

    public enum ThreadPriority { High = 4 }

    public enum TextAnchor { MiddleLeft = 3 }

    [System.Flags]
    public enum HideFlags { HideInHierarchy = 1 }

    public enum SpriteMaskInteraction { }

    public enum AnimatorUpdateMode { UnscaledTime = 2 }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public enum TextureFormat { RGB24 = 3 }

    public enum TouchScreenKeyboardType { NamePhonePad = 6 }
}
