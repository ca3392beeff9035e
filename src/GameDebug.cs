/*
 * Provides an on-screen debug console built with IMGUI, kept alive across scenes only when the
 * application's company name is "Test". It records each distinct Unity log message as it arrives.
 * OnGUI draws a font-size slider and a Show button; when the console is shown, the left half edits
 * the Money value of the object returned by Extension.gamePlay_Control, and the right half lists
 * the logs with the clicked entry's stack trace below. The slider value sets the font size of
 * every button and field.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameDebug : MonoBehaviour {
    public class MessageLog {
        public LogType logType;
        public string message;
        public string stackTrace;
    }
    private static GameDebug Instance;
    List<MessageLog> listMessage = new List<MessageLog>();
    bool show;
    Vector2 scrollLog = Vector2.zero;
    Vector2 scrollDescribe = Vector2.zero;
    string describeLog = "";
    int size = 20;
    private void Awake() {
        // Only the first instance survives, and only with that company name; any other copy
        // destroys its whole GameObject.
        if (Instance == null && Application.companyName == "Test") {
            Instance = this;
            DontDestroyOnLoad(this);
            return;
        }
        Destroy(this.gameObject);
    }
    void Start() {
        Application.logMessageReceived += Application_logMessageReceived;
    }

    private void Application_logMessageReceived(string condition, string stackTrace, LogType type) {
        // Skips a message whose type, text and stack trace all match one already stored, so a
        // repeated log shows once.
        if (listMessage.FindIndex(x => x.logType == type && x.message == condition && x.stackTrace == stackTrace) == -1) {
            listMessage.Add(new MessageLog {
                logType = type,
                message = condition,
                stackTrace = stackTrace,
            });
        }
    }
    private void OnGUI() {
        // Drawn every frame whether or not the console is open; the value sets the font size,
        // between 20 and 1000.
        size = (int)GUILayout.HorizontalSlider(size, 20, 1000, GUILayout.Width(Screen.width));
        if (show) {
            if (Button("Close")) {
                show = false;
            }
            GUILayout.BeginHorizontal(GUI.skin.box, GUILayout.Width(Screen.width), GUILayout.Height(Screen.height));
            {
                GUILayout.BeginVertical(GUI.skin.box, GUILayout.Width(Screen.width / 2), GUILayout.Height(Screen.height));
                {
                    if (Extension.gamePlay_Control(this)) {
                        // Writes the field's value back every frame the console is open, so the
                        // money follows whatever is typed.
                        Extension.gamePlay_Control(this).Money = IntField("Money", Extension.gamePlay_Control(this).Money);
                    }
                }
                GUILayout.EndVertical();
                GUILayout.BeginVertical(GUI.skin.box, GUILayout.Width(Screen.width / 2), GUILayout.Height(Screen.height));
                {
                    if (Button("Clear")) {
                        listMessage.Clear();
                        describeLog = "";
                    }
                    scrollLog = GUILayout.BeginScrollView(scrollLog, GUILayout.Height(Screen.height * 3 / 4));
                    {
                        for (int i = 0; i < listMessage.Count; i++) {
                            ShowLog(listMessage[i]);
                        }
                    }
                    GUILayout.EndScrollView();
                    scrollDescribe = GUILayout.BeginScrollView(scrollDescribe, GUILayout.Height(Screen.height / 8));
                    {
                        GUILayout.Label(describeLog, GUILayout.Height(Screen.height / 8));
                    }
                    GUILayout.EndScrollView();
                }
                GUILayout.EndVertical();
            }
            GUILayout.EndHorizontal();
            // Returns early so the Show button is not drawn while the console is open.
            return;
        }
        if (Button("Show")) {
            show = true;
        }
    }

    private void ShowLog(MessageLog messageLog) {
        GUIStyle diff = new GUIStyle(GUI.skin.button);
        diff.richText = true;
        diff.fontSize = size;
        diff.alignment = TextAnchor.MiddleLeft;
        Color c = Color.white;
        // Log is white, Warning and Assert yellow, Error and Exception red; any other type stays
        // white.
        if (messageLog.logType == LogType.Log)
            c = Color.white;
        else if (messageLog.logType == LogType.Warning || messageLog.logType == LogType.Assert)
            c = Color.yellow;
        else if (messageLog.logType == LogType.Error || messageLog.logType == LogType.Exception)
            c = Color.red;

        if (GUILayout.Button(messageLog.message.ForceColor(c), diff)) {
            describeLog = messageLog.stackTrace;
        }
    }


    bool Toggle(string lable, bool value) {
        GUIStyle diff = new GUIStyle(GUI.skin.button);
        diff.fontSize = size;
        return GUILayout.Toggle(value, lable, diff);
    }

    bool Button(string lable) {
        GUIStyle diff = new GUIStyle(GUI.skin.button);
        diff.fontSize = size;
        return GUILayout.Button(lable, diff);
    }

    int IntField(string lable, int value, params GUILayoutOption[] options) {
        GUILayout.BeginHorizontal();
        {
            GUILayout.Label(lable, GUILayout.Width(100));
            int newValue = 0;
            GUIStyle diff = new GUIStyle(GUI.skin.textField);
            diff.fontSize = size;
            // If the text can't be parsed, including an empty field, TryParse leaves newValue at 0
            // and that 0 is returned.
            int.TryParse(GUILayout.TextField(value.ToString(), diff, options), out newValue);
            // Closes the row opened above before returning, since the return leaves the block.
            GUILayout.EndHorizontal();
            return newValue;
        }
    }
}
