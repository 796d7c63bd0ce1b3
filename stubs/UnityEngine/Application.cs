// Stand-in for UnityEngine.Application: the data folder, the log event, quitting, links and reachability.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        private static string _persistentDataPath = Path.Combine(AppContext.BaseDirectory, "persistent");

        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;
        public static event Action quitting;

        // Unity's is read-only; here the host or a test may point it at another folder.
        public static string persistentDataPath
        {
            get => _persistentDataPath;
            set => _persistentDataPath = value;
        }

        // A setting: the machine is taken as online unless the host or a test says otherwise.
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        // The engine loop quits at the end of the frame.
        public static void Quit() => EngineLoop.QuitRequested = true;

        internal static void RaiseQuitting() => quitting?.Invoke();

        public static void OpenURL(string url) => Log("OpenURL " + url, LogType.Log);

        internal static void Log(string message, LogType type)
        {
            Console.WriteLine(type == LogType.Log ? message : type + ": " + message);
            logMessageReceived?.Invoke(message, "", type);
        }
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public enum LogType
    {
        Error,
        Assert,
        Warning,
        Log,
        Exception
    }
}
