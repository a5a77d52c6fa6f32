// Stand-in for Unity's WWW (UnityEngine): reads file:// URLs (and plain paths) at once, and the APK's
// jar:file://<Application.dataPath>!/assets/ URLs from the streaming-assets folder; no network.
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
                string apkAssets = "jar:file://" + Application.dataPath + "!/assets/";
                if (url.StartsWith(apkAssets, StringComparison.Ordinal))
                    path = Path.Combine(Application.streamingAssetsPath, Uri.UnescapeDataString(url.Substring(apkAssets.Length)));
                else if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
                    path = Uri.UnescapeDataString(url.Substring(7));
                else if (!url.Contains("://"))
                    path = url;
                if (path == null) m_Error = "Cannot connect to destination host";
                else if (!File.Exists(path)) m_Error = "Cannot open file " + path;
                else m_Bytes = File.ReadAllBytes(path);
            }
            catch (Exception e) { m_Error = e.Message; }
        }

        public string url { get; private set; }
        public float progress { get { return 1f; } }
        public string error { get { return m_Error; } }
        public byte[] bytes { get { return m_Bytes == null ? new byte[0] : (byte[])m_Bytes.Clone(); } }

        public string text
        {
            get
            {
                if (m_Bytes == null) return "";
                int start = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(m_Bytes, start, m_Bytes.Length - start);
            }
        }

        public override bool keepWaiting { get { return false; } }

        public void Dispose() { }
    }
}
