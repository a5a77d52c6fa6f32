// Stand-in for Unity's WWW (UnityEngine): reads file:// URLs (and plain paths) at once, and the APK's
// jar:file://<Application.dataPath>!/assets/ URLs from the streaming-assets folder; no network.
using System;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity's WWW, there are no text, texture or isDone members, and Dispose does nothing.
    /// </summary>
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
        public string error { get { return m_Error; } }
        public byte[] bytes { get { return m_Bytes == null ? new byte[0] : (byte[])m_Bytes.Clone(); } }

        public override bool keepWaiting { get { return false; } }

        public void Dispose() { }
    }
}
