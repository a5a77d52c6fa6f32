// Stand-in for Unity's Resources (UnityEngine): assets read from files under EngineHost.resourcesPath.
//   .prefab -> GameObject (see PrefabReader.cs), .txt/.json -> TextAsset, .wav -> AudioClip.
// Paths are relative to the resources folder, without extension, '/'-separated, case-insensitive.
// Each file is loaded once; later loads return the same asset object, as in Unity.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class Resources
    {
        static Dictionary<string, List<string>> s_Index;
        static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();

        static readonly string[] PrefabExt = { ".prefab" };
        static readonly string[] TextExt = { ".txt", ".json" };
        static readonly string[] AudioExt = { ".wav" };

        internal static void ResetCache()
        {
            s_Index = null;
            foreach (Object o in s_Loaded.Values) if (o is GameObject go) go.m_Destroyed = true;
            s_Loaded.Clear();
        }

        static string Root { get { return EngineHost.resourcesPath ?? Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        static string Key(string path)
        {
            return (path ?? "").Replace('\\', '/').Trim('/').ToLowerInvariant();
        }

        static Dictionary<string, List<string>> Index
        {
            get
            {
                if (s_Index != null) return s_Index;
                s_Index = new Dictionary<string, List<string>>();
                string root = Root;
                if (!Directory.Exists(root)) return s_Index;
                foreach (string file in Directory.GetFiles(root, "*", SearchOption.AllDirectories))
                {
                    if (file.EndsWith(".meta", StringComparison.OrdinalIgnoreCase)) continue;
                    string rel = Path.GetRelativePath(root, file).Replace('\\', '/');
                    string dir = Path.GetDirectoryName(rel)?.Replace('\\', '/') ?? "";
                    string key = Key((dir.Length > 0 ? dir + "/" : "") + Path.GetFileNameWithoutExtension(rel));
                    List<string> list;
                    if (!s_Index.TryGetValue(key, out list)) s_Index[key] = list = new List<string>();
                    list.Add(file);
                }
                return s_Index;
            }
        }

        /// <summary>
        /// Only .prefab, .txt, .json and .wav files are ever read, so this stub returns null for
        /// textures, materials and other formats Unity loads from Resources, such as .bytes text or
        /// .ogg audio.
        /// </summary>
        static string[] ExtensionsFor(Type type)
        {
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type) || type.IsInterface) return PrefabExt;
            if (typeof(TextAsset).IsAssignableFrom(type)) return TextExt;
            if (typeof(AudioClip).IsAssignableFrom(type)) return AudioExt;
            return null;
        }

        static bool HasExt(string file, string[] exts)
        {
            string e = Path.GetExtension(file).ToLowerInvariant();
            return Array.IndexOf(exts, e) >= 0;
        }

        static string Pick(List<string> files, Type type)
        {
            string[] exts = ExtensionsFor(type);
            if (exts != null)
            {
                foreach (string f in files) if (HasExt(f, exts)) return f;
                return null;
            }
            foreach (string[] group in new[] { PrefabExt, TextExt, AudioExt })
                foreach (string f in files) if (HasExt(f, group)) return f;
            return null;
        }

        static Object LoadFile(string file)
        {
            Object asset;
            if (s_Loaded.TryGetValue(file, out asset)) return asset;
            string name = Path.GetFileNameWithoutExtension(file);
            string ext = Path.GetExtension(file).ToLowerInvariant();
            try
            {
                if (ext == ".prefab") asset = PrefabReader.ReadPrefab(file, name);
                else if (Array.IndexOf(TextExt, ext) >= 0) asset = new TextAsset { m_Bytes = File.ReadAllBytes(file) };
                else if (Array.IndexOf(AudioExt, ext) >= 0) asset = AudioClip.FromFile(file);
            }
            catch (Exception e)
            {
                Debug.LogError("Resources: cannot load " + file + ": " + e.Message);
                asset = null;
            }
            if (asset != null && !(asset is GameObject)) asset.name = name;
            s_Loaded[file] = asset;
            return asset;
        }

        static Object Convert(Object asset, Type type)
        {
            if (asset == null) return null;
            if (type.IsInstanceOfType(asset)) return asset;
            if (asset is GameObject go && (typeof(Component).IsAssignableFrom(type) || type.IsInterface)) return go.GetComponent(type);
            return null;
        }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (systemTypeInstance == null) systemTypeInstance = typeof(Object);
            List<string> files;
            if (path == null || !Index.TryGetValue(Key(path), out files)) return null;
            string file = Pick(files, systemTypeInstance);
            return file == null ? null : Convert(LoadFile(file), systemTypeInstance);
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            Object[] all = LoadAll(path, typeof(T));
            var result = new T[all.Length];
            for (int i = 0; i < all.Length; i++) result[i] = (T)all[i];
            return result;
        }

        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            if (systemTypeInstance == null) systemTypeInstance = typeof(Object);
            string key = Key(path);
            var keys = new List<string>();
            foreach (string k in Index.Keys)
                if (key.Length == 0 || k == key || k.StartsWith(key + "/", StringComparison.Ordinal)) keys.Add(k);
            keys.Sort(StringComparer.Ordinal);
            var result = new List<Object>();
            foreach (string k in keys)
            {
                foreach (string file in Index[k])
                {
                    string[] exts = ExtensionsFor(systemTypeInstance);
                    if (exts != null && !HasExt(file, exts)) continue;
                    if (exts == null && Pick(new List<string> { file }, systemTypeInstance) == null) continue;
                    Object o = Convert(LoadFile(file), systemTypeInstance);
                    if (o != null) result.Add(o);
                }
            }
            return result.ToArray();
        }

        public static ResourceRequest LoadAsync(string path) { return LoadAsync(path, typeof(Object)); }

        public static ResourceRequest LoadAsync(string path, Type type)
        {
            // The asset is loaded synchronously and the request is complete before it is returned,
            // while Unity's LoadAsync loads in the background over later frames.
            var r = new ResourceRequest { m_Asset = Load(path, type) };
            r.Complete();
            return r;
        }
    }
}
