// Stand-in engine's host API (UnityEngine stand-in only, not a Unity type): the player and the tests drive the engine here.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class EngineHost
    {
        static bool s_HasQuit;

        // Called after a scene load, with the scene name, to create that scene's objects.
        public static Action<string> sceneBuilder;

        public static string resourcesPath { get; private set; }

        public static bool hasQuit { get { return s_HasQuit; } }

        public static void Configure(string persistentDataPath, string streamingAssetsPath, string resourcesPath, int screenWidth, int screenHeight)
        {
            Application.s_PersistentDataPath = Path.GetFullPath(persistentDataPath);
            Application.s_StreamingAssetsPath = Path.GetFullPath(streamingAssetsPath);
            EngineHost.resourcesPath = Path.GetFullPath(resourcesPath);
            Application.s_DataPath = Path.GetDirectoryName(EngineHost.resourcesPath.TrimEnd(Path.DirectorySeparatorChar));
            // Application.platform reports Android here whatever the host is, unlike Unity, which
            // reports the platform actually running.
            Application.s_Platform = RuntimePlatform.Android;
            Directory.CreateDirectory(Application.s_PersistentDataPath);
            Screen.s_Width = screenWidth;
            Screen.s_Height = screenHeight;
            Resources.ResetCache();
            PlayerPrefs.Unload();
            LayerMask.LoadLayers();
        }

        // One frame: 1/Application.targetFrameRate seconds (60 fps when unset).
        public static void Frame()
        {
            if (s_HasQuit) return;
            int fps = Application.targetFrameRate > 0 ? Application.targetFrameRate : 60;
            PlayerLoop.Frame(1f / fps);
            if (PlayerLoop.s_QuitRequested) Quit();
        }

        // Frames for that much unscaled time.
        public static void Run(float seconds)
        {
            int fps = Application.targetFrameRate > 0 ? Application.targetFrameRate : 60;
            int frames = (int)Math.Ceiling(seconds * fps - 1e-4);
            for (int i = 0; i < frames && !s_HasQuit; i++) Frame();
        }

        // Touches for one upcoming frame (queue; one entry consumed per frame).
        public static void QueueTouches(Touch[] frame) { Input.QueueTouches(frame); }

        // Key down for the next frame (Input.GetKeyDown/GetKey), up the frame after.
        public static void QueueKey(KeyCode key) { Input.QueueKey(key); }

        // As Application.Quit: OnApplicationQuit everywhere, PlayerPrefs.Save(), then every object is destroyed.
        public static void Quit()
        {
            if (s_HasQuit) return;
            s_HasQuit = true;
            Messages.ToAll("OnApplicationQuit", null, false);
            PlayerPrefs.Save();
            foreach (GameObject go in PlayerLoop.Roots()) PlayerLoop.DestroyNow(go);
        }

        // Back to a fresh engine: every object destroyed, clock, input, scenes and quit state reset.
        public static void Reset()
        {
            PlayerLoop.Reset();
            Time.Reset();
            Input.Reset();
            SceneManagement.SceneManager.Reset();
            Application.s_TargetFrameRate = -1;
            s_HasQuit = false;
        }
    }
}
