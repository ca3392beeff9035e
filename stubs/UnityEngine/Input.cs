// Stand-in for UnityEngine.Input: the start program sets the mouse and keys for one frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static bool mouseDown, mouseUp, mouseHeld;
        static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
        public static Vector3 mousePosition { get; set; }
        public static int touchCount { get { return 0; } }

        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
        public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
        public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }

        /// <summary>Host: the left button goes down (true) or up (false) in the next frame.</summary>
        public static void SetMouseButton(bool down)
        {
            if (down) { mouseDown = true; mouseHeld = true; }
            else { mouseUp = true; mouseHeld = false; }
        }
        /// <summary>Host: a key goes down (true) or up (false) in the next frame; the game reads only releases.</summary>
        public static void SetKey(KeyCode key, bool down)
        {
            if (!down) keysUp.Add(key);
        }
        internal static void EndFrame()
        {
            mouseDown = mouseUp = false;
            keysUp.Clear();
        }
    }
}
