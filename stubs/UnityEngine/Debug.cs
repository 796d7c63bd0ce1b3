// Stand-in for UnityEngine.Debug: writes to standard output.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Application.Log(message?.ToString() ?? "Null", LogType.Log);

        public static void LogError(object message) => Application.Log(message?.ToString() ?? "Null", LogType.Error);

        public static void LogErrorFormat(string format, params object[] args) => LogError(string.Format(format, args));

        public static void LogException(Exception exception) => Application.Log(exception.ToString(), LogType.Exception);
    }
}
