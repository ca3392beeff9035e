// Stand-in for UnityEngine.Debug: messages go to standard error and to Application.logMessageReceived.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Write(message, LogType.Log, Environment.StackTrace); }
        /// <summary>
        /// Unlike Unity's, also records the exception in Engine.exceptions.
        /// </summary>
        public static void LogException(Exception exception)
        {
            Engine.exceptions.Add(exception);
            Write(exception.GetType().Name + ": " + exception.Message, LogType.Exception, exception.StackTrace ?? "");
        }

        /// <summary>The engine's own warnings and errors.</summary>
        internal static void Write(object message, LogType type, string stackTrace)
        {
            string text = message == null ? "Null" : message.ToString();
            Console.Error.WriteLine(type == LogType.Log ? text : type + ": " + text + (type == LogType.Exception ? "\n" + stackTrace : ""));
            Application.Log(text, stackTrace, type);
        }
    }
}
