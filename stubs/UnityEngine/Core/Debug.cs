// Stand-in for UnityEngine.Debug (Unity engine, not available off-device): the game's log. Messages go
// to the console (logs and warnings to stdout, errors and exceptions to stderr, while
// Engine.ConsoleLog is on) and to Application.logMessageReceived.
using System;
using System.Globalization;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Write(LogType.Log, message); }
        public static void LogFormat(string format, params object[] args) { Write(LogType.Log, Format(format, args)); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogWarningFormat(string format, params object[] args) { Write(LogType.Warning, Format(format, args)); }
        public static void LogError(object message) { Write(LogType.Error, message); }
        public static void LogErrorFormat(string format, params object[] args) { Write(LogType.Error, Format(format, args)); }

        public static void LogException(Exception exception)
        {
            Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "");
        }

        private static string Format(string format, object[] args) { return string.Format(CultureInfo.InvariantCulture, format, args); }

        private static void Write(LogType type, object message, string stackTrace = "")
        {
            var text = message == null ? "Null" : message.ToString();
            if (Engine.ConsoleLog)
            {
                if (type == LogType.Log) Console.Out.WriteLine(text);
                else if (type == LogType.Warning) Console.Out.WriteLine("[Warning] " + text);
                else Console.Error.WriteLine("[" + type + "] " + text + (stackTrace.Length > 0 ? "\n" + stackTrace : ""));
            }
            Application.RaiseLog(text, stackTrace, type);
        }
    }
}
