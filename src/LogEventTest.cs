/*
 * On-screen debug button that logs a Firebase Analytics "TestEvent" with Map set to 1.
 */
using UnityEngine;
using Firebase.Analytics;

public class LogEventTest : MonoBehaviour {
    void OnGUI() {
        if (GUILayout.Button("Log", GUILayout.Width(Screen.width / 6)))
        {
            FirebaseAnalytics.LogEvent("TestEvent", "Map", 1);
            Debug.Log("Log event");
        }
    }
}
