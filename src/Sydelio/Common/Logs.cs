/*
 * Passes error messages and format strings on to Unity's Debug.LogError and Debug.LogErrorFormat.
 */
using UnityEngine;

namespace Sydelio.Common
{
    public static class Logs
    {
        public static void LogError(object message)
        {
            Debug.LogError(message);
        }

        public static void LogErrorFormat(string format, params object[] args)
        {
            Debug.LogErrorFormat(format, args);
        }
    }
}
