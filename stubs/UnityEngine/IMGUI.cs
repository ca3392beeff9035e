// Stand-in for UnityEngine's immediate-mode GUI (GUI, GUILayout, GUIStyle, GUISkin) and Gizmos: controls are recorded for the start's console, nothing is drawn.
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    public static class GUI
    {
        public static GUISkin skin { get; set; } = new GUISkin();
        public static bool enabled { get; set; } = true;

        // Host side: the controls drawn by the current frame's OnGUI calls, e.g. "button: Show", "label: ...", "field: 120".
        public static List<string> drawn = new List<string>();

        static string pendingPress, press;
        static string pendingType, typed;
        static int fieldCount, focusedField = -1;

        // Host side: the engine calls this before the frame's OnGUI calls.
        public static void BeginFrame()
        {
            drawn = new List<string>();
            press = pendingPress; pendingPress = null;
            typed = pendingType; pendingType = null;
            // The last text field drawn in the frame before has the focus.
            focusedField = fieldCount - 1;
            fieldCount = 0;
        }

        // Host side: the next frame's enabled Button/Toggle with this label (rich-text tags or not) is pressed once.
        public static void Press(string label) { pendingPress = label; }

        // Host side: the next frame's focused text field returns this text.
        public static void Type(string text) { pendingType = text; }

        internal static void Record(string kind, string text)
        {
            drawn.Add(kind + ": " + text + (enabled ? "" : " (disabled)"));
        }

        internal static bool TakePress(string label)
        {
            if (!enabled || press == null || (press != label && press != Regex.Replace(label, "<[^>]*>", ""))) return false;
            press = null;
            return true;
        }

        internal static string Field(string text)
        {
            int index = fieldCount++;
            if (typed != null && index == focusedField && enabled)
            {
                text = typed;
                typed = null;
            }
            Record("field", text);
            return text;
        }
    }

    public sealed class GUILayoutOption { }

    public static class GUILayout
    {
        /// <summary>
        /// Width and Height ignore their argument and return an empty option, so no size reaches
        /// any control here; in Unity they fix the control's width or height.
        /// </summary>
        public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
        public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }

        public static bool Button(string text, params GUILayoutOption[] options)
        {
            GUI.Record("button", text);
            return GUI.TakePress(text);
        }

        public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) { return Button(text, options); }

        public static bool Toggle(bool value, string text, GUIStyle style, params GUILayoutOption[] options)
        {
            GUI.Record("toggle", text + (value ? " [on]" : " [off]"));
            return GUI.TakePress(text) ? !value : value;
        }

        public static void Label(string text, params GUILayoutOption[] options) { GUI.Record("label", text); }

        public static string TextField(string text, GUIStyle style, params GUILayoutOption[] options) { return GUI.Field(text); }

        /// <summary>
        /// leftValue and rightValue are not read and the value comes back as given, so no slider
        /// moves here; in Unity the returned value follows the user's drag within that range.
        /// </summary>
        public static float HorizontalSlider(float value, float leftValue, float rightValue, params GUILayoutOption[] options)
        {
            GUI.Record("slider", value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            return value;
        }

        public static void BeginHorizontal(params GUILayoutOption[] options) { }
        public static void BeginHorizontal(GUIStyle style, params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }
        public static void BeginVertical(GUIStyle style, params GUILayoutOption[] options) { }
        public static void EndVertical() { }
        /// <summary>
        /// No layout or scrolling happens here: the position passed in comes back unchanged, where
        /// Unity's BeginScrollView returns the position after the user scrolls.
        /// </summary>
        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }
        public static Vector2 BeginScrollView(Vector2 scrollPosition, GUIStyle style, params GUILayoutOption[] options) { return scrollPosition; }
        public static void EndScrollView() { }
    }

    public class GUIStyle
    {
        public int fontSize { get; set; }
        public TextAnchor alignment { get; set; }
        public bool richText { get; set; }

        public GUIStyle() { }

        public GUIStyle(GUIStyle other)
        {
            if (other == null) return;
            fontSize = other.fontSize;
            alignment = other.alignment;
            richText = other.richText;
        }
    }

    public class GUISkin
    {
        public GUIStyle box { get; set; } = new GUIStyle();
        public GUIStyle button { get; set; } = new GUIStyle();
        public GUIStyle textField { get; set; } = new GUIStyle();
    }

    // Editor-only scene drawing: nothing to draw here.
    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawCube(Vector3 center, Vector3 size) { }
    }
}
