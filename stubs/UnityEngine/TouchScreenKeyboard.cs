// Stand-in for UnityEngine.TouchScreenKeyboard and the Android Java bridge (AndroidJavaObject/AndroidJavaClass) on this desktop player.
namespace UnityEngine
{
    public class TouchScreenKeyboard
    {
        public enum Status { Visible, Done, Canceled, LostFocus }

        // The keyboard open now, or null; the start's `type TEXT` answers it.
        public static TouchScreenKeyboard current;

        public string text { get; set; }
        public Status status { get; private set; }

        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType)
        {
            current = new TouchScreenKeyboard { text = text, status = Status.Visible };
            Engine.Print("keyboard: " + text);
            return current;
        }

        // Host side: the player types text (an empty text is used as it is) and presses Done.
        public static void Answer(string text)
        {
            if (current == null) return;
            current.text = text;
            current.status = Status.Done;
            current = null;
        }

        // Host side: the player closes the keyboard without Done.
        public static void Cancel()
        {
            if (current == null) return;
            current.status = Status.Canceled;
            current = null;
        }
    }

    // This player has no Java side and no other app installed: every Java object is an empty
    // placeholder, and a launch intent for another app's package is null.
    public class AndroidJavaObject : System.IDisposable
    {
        public T Call<T>(string methodName, params object[] args)
        {
            if (methodName == "getLaunchIntentForPackage") return default(T);
            return Placeholder<T>();
        }

        public void Call(string methodName, params object[] args) { }

        public T GetStatic<T>(string fieldName) { return Placeholder<T>(); }

        public void Dispose() { }

        static T Placeholder<T>()
        {
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject();
            return default(T);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
    }
}
