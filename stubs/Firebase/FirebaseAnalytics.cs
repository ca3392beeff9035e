// Stands in for Firebase Analytics (Firebase.Analytics.FirebaseAnalytics): events are printed.
using UnityEngine;

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public static void LogEvent(string name, string parameterName, int parameterValue)
        {
            Engine.Print("analytics: " + name + " " + parameterName + "=" + parameterValue);
        }
    }
}
