// Stand-in for Unity's rendering types (UnityEngine): no renderer; Renderer, Material, Shader, Texture and
// RenderSettings hold what is set.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Unity's FogMode also has Linear and Exponential; only ExponentialSquared exists here.
    /// </summary>
    public enum FogMode { ExponentialSquared = 3 }

    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();
        static readonly Dictionary<string, int> s_Ids = new Dictionary<string, int>();

        /// <summary>
        /// Any non-empty name yields a shader, made and cached on first request; Unity's Find
        /// returns null for a shader it cannot find.
        /// </summary>
        public static Shader Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            Shader s;
            if (!s_Shaders.TryGetValue(name, out s)) { s = new Shader(); s.name = name; s_Shaders[name] = s; }
            return s;
        }

        public static int PropertyToID(string name)
        {
            int id;
            if (!s_Ids.TryGetValue(name ?? "", out id)) { id = s_Ids.Count + 1; s_Ids[name ?? ""] = id; }
            return id;
        }
    }

    public class Material : Object
    {
        readonly Dictionary<int, object> m_Props = new Dictionary<int, object>();
        readonly HashSet<string> m_Keywords = new HashSet<string>();
        static readonly int MainTex = Shader.PropertyToID("_MainTex");

        public Material(Shader shader) { this.shader = shader; }

        public Material(Material source)
        {
            if (source == null) return;
            CopyPropertiesFromMaterial(source);
            shader = source.shader;
            renderQueue = source.renderQueue;
            name = source.name;
        }

        internal override Object CloneAssetInternal() { return new Material(this); }

        public Shader shader { get; set; }
        public int renderQueue { get; set; } = -1;

        T Get<T>(int id, T def) { object v; return m_Props.TryGetValue(id, out v) && v is T t ? t : def; }

        public Texture mainTexture { get { return GetTexture(MainTex); } set { SetTexture(MainTex, value); } }

        public void SetFloat(string name, float value) { m_Props[Shader.PropertyToID(name)] = value; }
        public void SetVector(string name, Vector4 value) { m_Props[Shader.PropertyToID(name)] = value; }
        public void SetVector(int id, Vector4 value) { m_Props[id] = value; }
        public void SetMatrix(string name, Matrix4x4 value) { m_Props[Shader.PropertyToID(name)] = value; }
        public void SetMatrix(int id, Matrix4x4 value) { m_Props[id] = value; }
        public void SetTexture(int id, Texture value) { m_Props[id] = value; }
        public Texture GetTexture(int id) { return Get<Texture>(id, null); }
        public void SetTextureScale(string name, Vector2 value) { SetTextureScale(Shader.PropertyToID(name), value); }
        public void SetTextureScale(int id, Vector2 value) { m_Props[-id * 2] = value; }
        public void SetTextureOffset(string name, Vector2 value) { SetTextureOffset(Shader.PropertyToID(name), value); }
        public void SetTextureOffset(int id, Vector2 value) { m_Props[-id * 2 - 1] = value; }

        public void CopyPropertiesFromMaterial(Material mat)
        {
            if (mat == null) return;
            foreach (var kv in mat.m_Props) m_Props[kv.Key] = kv.Value;
            foreach (string k in mat.m_Keywords) m_Keywords.Add(k);
        }
    }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class Renderer : Component
    {
        Material[] m_Shared = new Material[0];
        [NonSerialized] bool m_Instanced;
        public int sortingOrder { get; set; }

        public Material sharedMaterial
        {
            get { return m_Shared.Length > 0 ? m_Shared[0] : null; }
            set { if (m_Shared.Length == 0) m_Shared = new Material[1]; else m_Shared = (Material[])m_Shared.Clone(); m_Shared[0] = value; m_Instanced = false; }
        }

        void Instance()
        {
            if (m_Instanced) return;
            if (m_Shared.Length == 0) m_Shared = new[] { new Material(Shader.Find("Standard")) };
            var copy = new Material[m_Shared.Length];
            for (int i = 0; i < copy.Length; i++)
                if (m_Shared[i] != null) { copy[i] = new Material(m_Shared[i]); copy[i].name = m_Shared[i].name + " (Instance)"; }
            m_Shared = copy;
            m_Instanced = true;
        }

        public Material material
        {
            get { Instance(); return m_Shared[0]; }
            set { sharedMaterial = value; m_Instanced = true; }
        }

        public Material[] materials
        {
            get { Instance(); return (Material[])m_Shared.Clone(); }
        }

        /// <summary>
        /// The box is centred on the transform and sized by its lossy scale, with no regard to mesh
        /// or rotation, whereas Unity's bounds enclose the rendered geometry in world space.
        /// </summary>
        public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
    }

    public class MeshRenderer : Renderer { }
    public class ParticleSystemRenderer : Renderer { }

    public class SpriteRenderer : Renderer { }

    public static class RenderSettings
    {
        public static bool fog { get; set; }
        public static FogMode fogMode { get; set; } = FogMode.ExponentialSquared;
        public static Color fogColor { get; set; } = Color.gray;
        public static float fogDensity { get; set; } = 0.01f;
        public static float fogStartDistance { get; set; }
        public static float fogEndDistance { get; set; } = 300f;
        public static Rendering.AmbientMode ambientMode { get; set; } = Rendering.AmbientMode.Skybox;
        public static Color ambientLight { get; set; }
        public static Color ambientSkyColor { get; set; }
        public static Color ambientEquatorColor { get; set; }
        public static Color ambientGroundColor { get; set; }
        public static float ambientIntensity { get; set; } = 1f;
        public static Material skybox { get; set; }
    }
}

namespace UnityEngine.Rendering
{
    /// <summary>
    /// Unity's AmbientMode also has Trilight, Flat and Custom; only Skybox exists here.
    /// </summary>
    public enum AmbientMode { Skybox = 0 }
}
