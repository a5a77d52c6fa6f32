// Stand-in for Unity's SceneManager and Scene (UnityEngine.SceneManagement): scenes are names whose objects
// EngineHost.sceneBuilder makes; loads happen at the end of the frame.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene
    {
        internal int m_Handle;

        internal Scene(int handle) { m_Handle = handle; }

        public int handle { get { return m_Handle; } }
        public string name { get { var d = SceneManager.Data(m_Handle); return d == null ? null : d.name; } }
        public string path { get { var d = SceneManager.Data(m_Handle); return d == null ? "" : "Assets/Scenes/" + d.name + ".unity"; } }
        public int buildIndex { get { var d = SceneManager.Data(m_Handle); return d == null ? -1 : d.buildIndex; } }
        public bool isLoaded { get { var d = SceneManager.Data(m_Handle); return d != null && d.loaded; } }
        public bool IsValid() { return SceneManager.Data(m_Handle) != null; }
        public int rootCount { get { return GetRootGameObjects().Length; } }

        public GameObject[] GetRootGameObjects()
        {
            var list = new List<GameObject>();
            foreach (GameObject go in PlayerLoop.Roots()) if (go.m_SceneHandle == m_Handle) list.Add(go);
            return list.ToArray();
        }

        public static bool operator ==(Scene a, Scene b) { return a.m_Handle == b.m_Handle; }
        public static bool operator !=(Scene a, Scene b) { return a.m_Handle != b.m_Handle; }
        public override bool Equals(object other) { return other is Scene s && s.m_Handle == m_Handle; }
        public override int GetHashCode() { return m_Handle; }
    }

    public static class SceneManager
    {
        internal class SceneData
        {
            public string name;
            public int buildIndex;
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
            DontDestroyScene = NewScene("DontDestroyOnLoad", -1);
            s_Active = NewScene("", -1);
        }

        static int NewScene(string name, int buildIndex)
        {
            int h = ++s_NextHandle;
            s_Scenes[h] = new SceneData { name = name, buildIndex = buildIndex, loaded = true };
            return h;
        }

        internal static SceneData Data(int handle)
        {
            SceneData d;
            return s_Scenes.TryGetValue(handle, out d) ? d : null;
        }

        internal static int ActiveHandle { get { return s_Active; } }

        public static int sceneCount
        {
            get { int n = 0; foreach (var kv in s_Scenes) if (kv.Key != DontDestroyScene && kv.Value.loaded) n++; return n; }
        }

        public static int sceneCountInBuildSettings { get { return EngineHost.buildScenes == null ? 0 : EngineHost.buildScenes.Length; } }

        public static Scene GetActiveScene() { return new Scene(s_Active); }

        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.IsValid() || !scene.isLoaded || scene.m_Handle == DontDestroyScene) return false;
            Scene old = GetActiveScene();
            s_Active = scene.m_Handle;
            if (old != scene) activeSceneChanged?.Invoke(old, scene);
            return true;
        }

        public static Scene GetSceneByName(string name)
        {
            foreach (var kv in s_Scenes) if (kv.Value.loaded && kv.Value.name == name && kv.Key != DontDestroyScene) return new Scene(kv.Key);
            return default(Scene);
        }

        public static Scene GetSceneByBuildIndex(int buildIndex)
        {
            foreach (var kv in s_Scenes) if (kv.Value.loaded && kv.Value.buildIndex == buildIndex && buildIndex >= 0) return new Scene(kv.Key);
            return default(Scene);
        }

        public static Scene GetSceneAt(int index)
        {
            int i = 0;
            foreach (var kv in s_Scenes)
            {
                if (kv.Key == DontDestroyScene || !kv.Value.loaded) continue;
                if (i++ == index) return new Scene(kv.Key);
            }
            return default(Scene);
        }

        static string NameOfIndex(int index)
        {
            string[] b = EngineHost.buildScenes;
            if (b == null || index < 0 || index >= b.Length) throw new ArgumentException("Scene index " + index + " is not in the build settings");
            return b[index];
        }

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(int sceneBuildIndex) { LoadScene(NameOfIndex(sceneBuildIndex), LoadSceneMode.Single); }
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) { LoadScene(NameOfIndex(sceneBuildIndex), mode); }

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            s_Pending.Add(new PendingLoad { name = sceneName, mode = mode });
        }

        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return LoadSceneAsync(NameOfIndex(sceneBuildIndex), LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode) { return LoadSceneAsync(NameOfIndex(sceneBuildIndex), mode); }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            var op = new AsyncOperation();
            s_Pending.Add(new PendingLoad { name = sceneName, mode = mode, op = op });
            return op;
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName) { return UnloadSceneAsync(GetSceneByName(sceneName)); }

        public static AsyncOperation UnloadSceneAsync(Scene scene)
        {
            var op = new AsyncOperation();
            SceneData d = Data(scene.m_Handle);
            if (d != null && d.loaded && scene.m_Handle != DontDestroyScene)
            {
                foreach (GameObject go in scene.GetRootGameObjects()) PlayerLoop.DestroyNow(go);
                d.loaded = false;
                sceneUnloaded?.Invoke(scene);
            }
            op.Complete();
            return op;
        }

        public static void MoveGameObjectToScene(GameObject go, Scene scene)
        {
            if (go == null || !scene.IsValid() || go.transform.parent != null) return;
            go.SetSceneRecursive(scene.m_Handle);
        }

        public static Scene CreateScene(string sceneName) { return new Scene(NewScene(sceneName, -1)); }

        // Called by the player loop at the end of each frame.
        internal static void EndOfFrame()
        {
            while (s_Pending.Count > 0)
            {
                PendingLoad p = s_Pending[0];
                if (p.op != null)
                {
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
            int index = EngineHost.buildScenes == null ? -1 : Array.IndexOf(EngineHost.buildScenes, sceneName);
            Scene scene = new Scene(NewScene(sceneName, index));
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
