// Stand-in for Unity's WWW (UnityEngine): reads file:// URLs (and plain paths) at once; no network.
using System;
using System.IO;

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

        public string url { get; private set; }
        public string error { get { return m_Error; } }
        public byte[] bytes { get { return m_Bytes == null ? new byte[0] : (byte[])m_Bytes.Clone(); } }

        public override bool keepWaiting { get { return false; } }

        public void Dispose() { }
    }
}
