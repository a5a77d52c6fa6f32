// Stand-in for Unity's rendering types (UnityEngine): no renderer; Renderer, Material, Shader, Texture, Sprite,
// Mesh, RenderSettings, QualitySettings and Gizmos hold what is set.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum FogMode { ExponentialSquared = 3 }
    public enum TextureFormat { RGBA32 = 4 }

    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();
        static readonly Dictionary<string, int> s_Ids = new Dictionary<string, int>();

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

        Material() { }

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

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        Color[] m_Pixels;
        Sprite m_DefaultSprite;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = Math.Max(0, width);
            this.height = Math.Max(0, height);
            this.format = format;
            m_Pixels = new Color[this.width * this.height];
        }

        public TextureFormat format { get; private set; }

        static bool PngSize(byte[] b, out int w, out int h)
        {
            w = h = 0;
            if (b == null || b.Length < 24 || b[1] != 'P' || b[2] != 'N' || b[3] != 'G') return false;
            w = (b[16] << 24) | (b[17] << 16) | (b[18] << 8) | b[19];
            h = (b[20] << 24) | (b[21] << 16) | (b[22] << 8) | b[23];
            return true;
        }

        internal static Texture2D FromFile(string file)
        {
            int w, h;
            byte[] data = File.ReadAllBytes(file);
            if (!PngSize(data, out w, out h)) { w = 4; h = 4; }
            return new Texture2D(w, h);
        }

        internal Sprite DefaultSprite()
        {
            if (m_DefaultSprite == null)
            {
                m_DefaultSprite = Sprite.Create(this, new Rect(0, 0, width, height), new Vector2(0.5f, 0.5f));
                m_DefaultSprite.name = name;
            }
            return m_DefaultSprite;
        }
    }

    public class RenderTexture : Texture
    {
        public int depth { get; set; }
        public static RenderTexture active { get; set; }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; } = 100f;
        public Vector4 border { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f); }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return new Sprite { texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height), pixelsPerUnit = pixelsPerUnit };
        }
    }

    public class Mesh : Object
    {
    }

    public class Renderer : Component
    {
        Material[] m_Shared = new Material[0];
        [NonSerialized] bool m_Instanced;
        bool m_Enabled = true;

        internal override bool EngineEnabled { get { return m_Enabled; } }

        public int sortingOrder { get; set; }

        public Material sharedMaterial
        {
            get { return m_Shared.Length > 0 ? m_Shared[0] : null; }
            set { if (m_Shared.Length == 0) m_Shared = new Material[1]; else m_Shared = (Material[])m_Shared.Clone(); m_Shared[0] = value; m_Instanced = false; }
        }

        public Material[] sharedMaterials
        {
            get { return (Material[])m_Shared.Clone(); }
            set { m_Shared = value == null ? new Material[0] : (Material[])value.Clone(); m_Instanced = false; }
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
            set { sharedMaterials = value; m_Instanced = true; }
        }

        public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
    }

    public class MeshRenderer : Renderer { }
    public class ParticleSystemRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Vector2 size { get; set; }
    }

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
    public enum AmbientMode { Skybox = 0 }
}
