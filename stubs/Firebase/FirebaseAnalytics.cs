// Stand-in for Firebase.Analytics: events and user properties are written to the log.
using System.Linq;
using UnityEngine;

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public static void LogEvent(string name, params Parameter[] parameters) =>
            Debug.Log("Analytics event " + name + "(" + string.Join(", ", parameters.Select(p => p.Name + "=" + p.Value)) + ")");

        public static void SetUserProperty(string name, string property) =>
            Debug.Log("Analytics user property " + name + "=" + property);
    }

    public class Parameter
    {
        internal readonly string Name;
        internal readonly string Value;

        /// <summary>
        /// Only this string-valued constructor exists here, while Firebase's Parameter also has
        /// constructors taking long and double values.
        /// </summary>
        public Parameter(string parameterName, string parameterValue)
        {
            Name = parameterName;
            Value = parameterValue;
        }
    }
}
