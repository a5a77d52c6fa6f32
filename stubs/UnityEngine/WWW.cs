// Stand-in for Unity's WWW (UnityEngine): reads file:// URLs (and plain paths) at once; no network.
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        readonly byte[] m_Bytes;
        readonly string m_Error;

        public WWW(string url)
        {
            this.url = url;
            try
            {
                string path = null;
                if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
                    path = Uri.UnescapeDataString(url.Substring(7));
                else if (!url.Contains("://"))
                    path = url;
                if (path == null) m_Error = "Cannot connect to destination host";
                else if (!File.Exists(path)) m_Error = "Cannot open file " + path;
                else m_Bytes = File.ReadAllBytes(path);
            }
            catch (Exception e) { m_Error = e.Message; }
        }

        public WWW(string url, WWWForm form) : this(url) { }
        public WWW(string url, byte[] postData) : this(url) { }

        public string url { get; private set; }
        public bool isDone { get { return true; } }
        public float progress { get { return 1f; } }
        public float uploadProgress { get { return 1f; } }
        public string error { get { return m_Error; } }
        public byte[] bytes { get { return m_Bytes == null ? new byte[0] : (byte[])m_Bytes.Clone(); } }
        public int bytesDownloaded { get { return m_Bytes == null ? 0 : m_Bytes.Length; } }

        public string text
        {
            get
            {
                if (m_Bytes == null) return "";
                int start = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(m_Bytes, start, m_Bytes.Length - start);
            }
        }

        public Texture2D texture
        {
            get { var t = new Texture2D(2, 2); if (m_Bytes != null) t.LoadImage(m_Bytes); return t; }
        }

        public AudioClip GetAudioClip() { return AudioClip.Create("", 0, 1, 44100, false); }

        public override bool keepWaiting { get { return false; } }

        public static string EscapeURL(string s) { return Uri.EscapeDataString(s ?? ""); }
        public static string UnEscapeURL(string s) { return Uri.UnescapeDataString(s ?? ""); }

        public void Dispose() { }
    }

    public class WWWForm
    {
        public void AddField(string fieldName, string value) { }
        public void AddField(string fieldName, int i) { }
        public void AddBinaryData(string fieldName, byte[] contents) { }
        public byte[] data { get { return new byte[0]; } }
    }
}
