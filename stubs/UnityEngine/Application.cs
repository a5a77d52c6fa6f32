// Stand-in for Unity's Application and SystemInfo (UnityEngine): a desktop player with paths set by EngineHost.
using System;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8,
        Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17
    }

    public enum SystemLanguage
    {
        Afrikaans = 0, Arabic = 1, Basque = 2, Belarusian = 3, Bulgarian = 4, Catalan = 5, Chinese = 6, Czech = 7,
        Danish = 8, Dutch = 9, English = 10, Estonian = 11, Faroese = 12, Finnish = 13, French = 14, German = 15,
        Greek = 16, Hebrew = 17, Hungarian = 18, Icelandic = 19, Indonesian = 20, Italian = 21, Japanese = 22,
        Korean = 23, Latvian = 24, Lithuanian = 25, Norwegian = 26, Polish = 27, Portuguese = 28, Romanian = 29,
        Russian = 30, SerboCroatian = 31, Slovak = 32, Slovenian = 33, Spanish = 34, Swedish = 35, Thai = 36,
        Turkish = 37, Ukrainian = 38, Vietnamese = 39, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42
    }

    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public static class Application
    {
        internal static string s_PersistentDataPath = "save";
        internal static string s_StreamingAssetsPath = "StreamingAssets";
        internal static string s_DataPath = ".";
        internal static int s_TargetFrameRate = -1;

        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;

        internal static void RaiseLog(string message, string stack, LogType type)
        {
            var h = logMessageReceived;
            if (h != null) h(message, stack ?? "", type);
        }

        public static bool isPlaying { get { return true; } }
        public static bool isEditor { get { return false; } }
        public static bool isMobilePlatform { get { return false; } }
        public static bool isFocused { get { return true; } }
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static string persistentDataPath { get { return s_PersistentDataPath; } }
        public static string streamingAssetsPath { get { return s_StreamingAssetsPath; } }
        public static string dataPath { get { return s_DataPath; } }
        public static string temporaryCachePath { get { return System.IO.Path.Combine(s_PersistentDataPath, "cache"); } }
        public static string version { get; set; } = "1.0";
        public static string unityVersion { get { return "2019.4.0f1"; } }
        public static string productName { get; set; } = "BallCue3D";
        public static string companyName { get; set; } = "";
        public static string identifier { get; set; } = "com.ballcue3d";
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.NotReachable;
        public static bool runInBackground { get; set; }

        public static int targetFrameRate
        {
            get { return s_TargetFrameRate; }
            set { s_TargetFrameRate = value; }
        }

        public static void Quit() { PlayerLoop.s_QuitRequested = true; }
        public static void Quit(int exitCode) { Quit(); }

        public static void OpenURL(string url) { Console.WriteLine("[OpenURL] " + url); }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier { get { return "standin-device"; } }
        public static string deviceModel { get { return "Desktop"; } }
        public static string deviceName { get { return "Desktop"; } }
        public static string operatingSystem { get { return "Linux"; } }
        public static int systemMemorySize { get { return 4096; } }
        public static int graphicsMemorySize { get { return 1024; } }
        public static string graphicsDeviceName { get { return "None"; } }
        public static int processorCount { get { return 1; } }
        public static string processorType { get { return "Stand-in"; } }
        public static bool supportsGyroscope { get { return false; } }
    }
}
