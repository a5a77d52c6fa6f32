// Stand-in for Unity's Application (UnityEngine): an Android phone, with the platform and paths set by EngineHost.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Unity's enum has many more platforms; only these two exist here.
    /// </summary>
    public enum RuntimePlatform
    {
        IPhonePlayer = 8,
        Android = 11
    }

    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public static class Application
    {
        internal static string s_PersistentDataPath = "save";
        internal static string s_StreamingAssetsPath = "StreamingAssets";
        internal static string s_DataPath = ".";
        internal static RuntimePlatform s_Platform;
        internal static int s_TargetFrameRate = -1;

        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;

        internal static void RaiseLog(string message, string stack, LogType type)
        {
            var h = logMessageReceived;
            if (h != null) h(message, stack ?? "", type);
        }

        public static bool isPlaying { get { return true; } }
        public static RuntimePlatform platform { get { return s_Platform; } }
        public static string persistentDataPath { get { return s_PersistentDataPath; } }
        public static string streamingAssetsPath { get { return s_StreamingAssetsPath; } }
        public static string dataPath { get { return s_DataPath; } }

        public static int targetFrameRate
        {
            get { return s_TargetFrameRate; }
            set { s_TargetFrameRate = value; }
        }

        public static void Quit() { PlayerLoop.s_QuitRequested = true; }

        /// <summary>
        /// This only writes the address to the console; Unity hands it to the device to open.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("[OpenURL] " + url); }
    }
}
