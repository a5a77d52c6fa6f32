// Stand-in for Unity's SceneManager and Scene (UnityEngine.SceneManagement): scenes are names whose objects
// EngineHost.sceneBuilder makes; loads happen at the end of the frame.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Only Single is defined here; Unity's LoadSceneMode also has Additive, with value 1.
    /// </summary>
    public enum LoadSceneMode { Single = 0 }

    /// <summary>
    /// Unlike Unity's Scene, this struct defines no == or != operators and no isLoaded, path or
    /// buildIndex, so two scenes can be compared only through Equals.
    /// </summary>
    public struct Scene
    {
        internal int m_Handle;

        internal Scene(int handle) { m_Handle = handle; }

        public string name { get { var d = SceneManager.Data(m_Handle); return d == null ? null : d.name; } }

        public override bool Equals(object other) { return other is Scene s && s.m_Handle == m_Handle; }
        public override int GetHashCode() { return m_Handle; }
    }

    public static class SceneManager
    {
        internal class SceneData
        {
            public string name;
            public bool loaded;
        }

        class PendingLoad
        {
            public string name;
            public LoadSceneMode mode;
            public AsyncOperation op;
        }

        static readonly Dictionary<int, SceneData> s_Scenes = new Dictionary<int, SceneData>();
        static readonly List<PendingLoad> s_Pending = new List<PendingLoad>();
        static int s_NextHandle;
        static int s_Active;
        internal static int DontDestroyScene;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;
        public static event UnityAction<Scene, Scene> activeSceneChanged;

        static SceneManager() { Reset(); }

        internal static void Reset()
        {
            s_Scenes.Clear();
            s_Pending.Clear();
            s_NextHandle = 0;
            DontDestroyScene = NewScene("DontDestroyOnLoad");
            s_Active = NewScene("");
        }

        static int NewScene(string name)
        {
            int h = ++s_NextHandle;
            s_Scenes[h] = new SceneData { name = name, loaded = true };
            return h;
        }

        internal static SceneData Data(int handle)
        {
            SceneData d;
            return s_Scenes.TryGetValue(handle, out d) ? d : null;
        }

        internal static int ActiveHandle { get { return s_Active; } }

        public static Scene GetActiveScene() { return new Scene(s_Active); }

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }

        /// <summary>
        /// Any name is accepted and queued: Unity logs an error for a scene that is not in the
        /// build, while here a scene of that name is always created.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            s_Pending.Add(new PendingLoad { name = sceneName, mode = mode });
        }

        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            var op = new AsyncOperation();
            s_Pending.Add(new PendingLoad { name = sceneName, mode = mode, op = op });
            return op;
        }

        // Called by the player loop at the end of each frame.
        internal static void EndOfFrame()
        {
            while (s_Pending.Count > 0)
            {
                PendingLoad p = s_Pending[0];
                if (p.op != null)
                {
                    // Unlike Unity, where progress follows the real loading work, progress here
                    // rises a fixed 0.3 at each end of frame and stops at 0.9.
                    if (p.op.m_Progress < 0.9f)
                    {
                        p.op.m_Progress = Math.Min(0.9f, p.op.m_Progress + 0.3f);
                        return;
                    }
                    if (!p.op.allowSceneActivation) return;
                }
                s_Pending.RemoveAt(0);
                DoLoad(p.name, p.mode);
                if (p.op != null) p.op.Complete();
            }
        }

        static void DoLoad(string sceneName, LoadSceneMode mode)
        {
            Scene old = GetActiveScene();
            if (mode == LoadSceneMode.Single)
            {
                foreach (GameObject go in PlayerLoop.Roots())
                    if (go.m_SceneHandle != DontDestroyScene && !go.m_Destroyed) PlayerLoop.DestroyNow(go);
                foreach (var kv in s_Scenes)
                {
                    if (kv.Key == DontDestroyScene || !kv.Value.loaded) continue;
                    kv.Value.loaded = false;
                    try { sceneUnloaded?.Invoke(new Scene(kv.Key)); } catch (Exception e) { Messages.Report(e); }
                }
            }
            Scene scene = new Scene(NewScene(sceneName));
            if (mode == LoadSceneMode.Single)
            {
                s_Active = scene.m_Handle;
                Time.s_LevelLoadTime = Time.s_Time;
            }
            int keep = s_Active;
            s_Active = scene.m_Handle;
            try { EngineHost.sceneBuilder?.Invoke(sceneName); }
            catch (Exception e) { Messages.Report(e); }
            finally { s_Active = keep; }
            try { sceneLoaded?.Invoke(scene, mode); } catch (Exception e) { Messages.Report(e); }
            if (mode == LoadSceneMode.Single)
            {
                try { activeSceneChanged?.Invoke(old, scene); } catch (Exception e) { Messages.Report(e); }
            }
        }
    }
}
